// Part of the stand-in for the app's remote services: the payment provider's hosted payment page, a plain stand-in.
// It answers unpaid: the page sends the shopper back to the failure address with paymentStatus=REFUSED. Only a
// test's own call (ServerState.PaymentsAnswerPaid) makes it answer AUTHORISED, to the success address.
using System.Web;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace SelveTor.Server
{
    /// <summary>A payment asked for: what it is for, how much, and how the page answered (null until it is shown).</summary>
    public sealed class HostedPayment
    {
        public string Id { get; set; }

        public string Description { get; set; }

        public decimal Amount { get; set; }

        public string Status { get; set; }
    }

    public sealed partial class ServerState
    {
        /// <summary>The payments asked for, by id.</summary>
        public Dictionary<string, HostedPayment> Payments { get; } = new Dictionary<string, HostedPayment>();

        /// <summary>False: the payment page refuses every payment. Only a test sets it.</summary>
        public bool PaymentsAnswerPaid { get; set; }

        /// <summary>
        /// Opens a payment of the amount and gives the address of its page on this server, which the app's
        /// WorldPayHelper then adds its return addresses to.
        /// </summary>
        public string NewHostedPayment(HttpRequest request, string description, decimal amount)
        {
            var payment = new HostedPayment { Id = Guid.NewGuid().ToString("N"), Description = description, Amount = amount };
            lock (Gate)
            {
                Payments[payment.Id] = payment;
            }
            return request.Scheme + "://" + request.Host + "/hosted-payment/" + payment.Id + "?orderKey=" + payment.Id;
        }
    }

    public static class Payment
    {
        public static void Map(WebApplication app, ServerState state)
        {
            app.MapGet("/hosted-payment/{id}", (string id, string successURL, string failureURL) =>
            {
                string status;
                lock (state.Gate)
                {
                    if (!state.Payments.TryGetValue(id, out var payment))
                    {
                        return Results.NotFound();
                    }
                    payment.Status = status = state.PaymentsAnswerPaid ? "AUTHORISED" : "REFUSED";
                }

                var returnUrl = status == "AUTHORISED" ? successURL : failureURL;
                if (string.IsNullOrEmpty(returnUrl))
                {
                    return Results.BadRequest();
                }
                var query = "paymentStatus=" + status + "&orderKey=" + HttpUtility.UrlEncode(id);
                return Results.Redirect(returnUrl + (returnUrl.Contains('?') ? "&" : "?") + query);
            });
        }
    }
}
