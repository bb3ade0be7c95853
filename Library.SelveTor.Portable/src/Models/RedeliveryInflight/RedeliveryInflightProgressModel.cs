/*
 * Keeps the progress of an inflight redelivery in one shared object reached through Instance. The
 * set methods fill in the option type, date, last option, mail piece and delivery window step by
 * step. The flags classify OptionType through RedeliveryHelper, and Reset swaps in an empty
 * object.
 */
using System;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils;

namespace Library.SelveTor.Portable.Models.RedeliveryInflight
{
    public sealed class RedeliveryInflightProgressModel
    {
        public const string ProductCategory = "Inflight Redelivery";
        public const string ProductQuantity = "1";
        private static volatile RedeliveryInflightProgressModel instance;
        private static readonly object Lock = new object();

        public RedeliveryInflightProgressModel()
        {
            Summary = new Summary();
        }

        public string CarrierShortName { get; private set; }
        public string MailPieceId { get; private set; }
        public string EstimatedDeliveryWindow { get; private set; }
        public Summary Summary { get; private set; }
        public string LastOption { get; private set; }
        public DateTime DeliveryDate { get; private set; }
        public string OptionType { get; private set; }
        
        /// <summary>
        /// These properties are recomputed from OptionType on each read, so they follow the latest
        /// SetOptionType call.
        /// </summary>
        public string InflightOptionGroupPrefix => RedeliveryHelper.GetInflightOptionGroupPrefix(OptionType);

        public bool IsRedeliveryOrAdvancedDeliveryGroup => RedeliveryHelper.IsRedeliveryGroup(OptionType) ||
                                                           RedeliveryHelper.IsAdvancedRedeliveryGroup(OptionType);

        public bool IsInflightGroup => RedeliveryHelper.IsInflightGroup(OptionType);

        public static RedeliveryInflightProgressModel Instance
        {
            get
            {
                // The object is created on the first read, and because every read takes the lock,
                // concurrent readers share a single object.
                lock (Lock)
                {
                    if (instance == null)
                    {
                        instance = new RedeliveryInflightProgressModel();
                    }

                    return instance;
                }
            }
        }

        /// <summary>
        /// These three setters write to Instance, while SetMailPiece and SetEstimatedDeliveryWindow
        /// write to the object they are called on.
        /// </summary>
        public void SetOptionType(string optionType)
        {
            Instance.OptionType = optionType;
        }

        public void SetDeliveryDate(DateTime deliveryDate)
        {
            Instance.DeliveryDate = deliveryDate;
        }

        public void SetLastOption(InflightLastOptionDetails lastOption)
        {
            Instance.LastOption = lastOption?.OptionType;
        }

        public void SetMailPiece(MailPieces mailPiece)
        {
            // A null mailPiece sets all three values to null, which replaces the empty Summary the
            // constructor made.
            MailPieceId = mailPiece?.MailPieceId;
            CarrierShortName = mailPiece?.CarrierShortName;
            Summary = mailPiece?.Summary;
        }

        public void SetEstimatedDeliveryWindow(string estimatedDeliveryWindow)
        {
            EstimatedDeliveryWindow = estimatedDeliveryWindow;
        }

        /// <summary>
        /// Assigns a new object to the backing field. Callers that already hold the old object keep
        /// its values, and the next Instance read returns the new one.
        /// </summary>
        public void Reset()
        {
            instance = new RedeliveryInflightProgressModel();
        }
    }
}
