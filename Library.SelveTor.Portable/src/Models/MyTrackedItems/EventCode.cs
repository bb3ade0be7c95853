
/*
 * Lists tracking event codes, each tagged with a Description attribute holding readable text. The
 * members fall into due-today, delivered, collection and failed-delivery groups. Values are
 * implicit and count from 0 at EVGPD in declaration order, so an unset field reads as EVGPD, and
 * inserting or reordering members changes the stored numbers.
 */
namespace Library.SelveTor.Portable.Models.MyTrackedItems
{
    public enum EventCode
	{
		/// <summary>
		/// The due-today codes run from here to ISRXS.
		/// </summary>
		[Description("Due to be delivered today")]
		EVGPD,

		[Description("Due to be delivered today, deliver to neighbour if not in")]
		AFRXS,

		[Description("Due to be delivered today, delivery will be rearranged if not in")]
		ASRXS,

		[Description("Due to be delivered today, deliver to safespace if not in")]
		ISRXS,

		/// <summary>
		/// The delivered codes run from here to EVYDN, covering addressee, PO Box, safeplace and
		/// neighbour.
		/// </summary>
		[Description("Delivered without signature")]
		EVKOP,

		[Description("Delivered - Signature")]
		EVKSP,

		[Description("Delivery Recorded at the Delivery Office")]
		EVNFS,

		[Description("Item Delivered - RECORDED LATE AT DELIVERY OFFICE")]
		EVNLP,

		[Description("Delivered to PO Box")]
		EVNPO,

		[Description("Implied delivery based on confirmation of entire walk on Star 2 Device")]
		EVDEL,

		[Description("Delivered ID verified with Signature")]
		EVVDD,

		[Description("Delivered over 25 with Signature")]
		EVYDD,

		[Description("Safeplace Delivered")]
		EVKSF,

		[Description("Delivered to Neighbour - No Signature")]
		EVKDN,

		[Description("Delivered to Neighbour - Signature")]
		EVKNS,

		[Description("Delivered to Neighbour ID verified with Signature")]
		EVVDN,

		[Description("Delivered to Neighbour over 25 with Signature")]
		EVYDN,

		/// <summary>
		/// The collection-point codes run from EVKLC to EVNLC.
		/// </summary>
		[Description("Local Collect - No Signature(Delivered to POL)")]
		EVKLC,

		[Description("Local Collect - Signature")]
		EVKLS,

		[Description("Local Collect arrived at Post Office")]
		EVPLA,

		[Description("Allocated to Customer Service Point")]
		EVNAE,

		[Description("Available For Collection - Keepsafe")]
		EVNKS,

		[Description("Available For Collection - Local Collect")]
		EVNLC,

		/// <summary>
		/// The failed-attempt codes run from here to the end. EVKNR and EVKSR repeat the texts of
		/// EVKNA and EVKSU, differing only in letter case, but they are distinct values.
		/// </summary>
		[Description("No Answer")]
		EVKNA,

		[Description("Unable to deliver to Safeplace")]
		EVKSU,

		[Description("Delivery attempted late - no answer recorded at delivery office")]
		EVNBA,

		[Description("Delivery attempted on time- no answer recorded at delivery office")]
		EVNSA,

		[Description("Undelivered - Attempted on time – No Answer")]
		EVPON,

		[Description("Undelivered - Attempted Late  – No Answer")]
		EVPXN,

		[Description("Undelivered - Failure to produce ID")]
		EVVUF,

		[Description("Address Inaccessible")]
		EVKAA,

		[Description("Gone Away")]
		EVKGA,

		[Description("Refused")]
		EVKRF,

		[Description("Undelivered – Age Slider Rejected")]
		EVYUF,

		[Description("Unable to deliver to safeplace")]
		EVKSR,

		[Description("No answer")]
		EVKNR,
	}
}
