using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Shared.Encryption;

namespace Library.SelveTor.Shared.SqlLite;

/// <summary>
/// Same single-row scheme for digital media, 10 uses per token. Unlike the other counters, a null
/// result from GetItems is not guarded here.
/// </summary>
public class SqlAnonDigitalMediaCounter : SqlConnection<AnonDigitalMediaCounterModel>
{
    private readonly int TotalUsagesPerToken = 10;
    public static int UsagesLeftForDisplayWarning = 5;

    // reset the countet
    public void ResetCounter()
    {
        // get item
        var item = GetItems().FirstOrDefault();

        // null check
        if (item == null)
        {
            Insert(new AnonDigitalMediaCounterModel() {UsagesRemaining = TotalUsagesPerToken});
            return;
        }

        // update counter
        item.UsagesRemaining = TotalUsagesPerToken;
            
        // update in db
        Update(item);
    }

    // decreases the usage counter
    public void DecreaseUsageCounter()
    {
        // get limit
        var item = GetItems().FirstOrDefault();

        // null check
        if (item == null)
        {
            // A missing row counts as a first use and is stored as 9.
            Insert(new AnonDigitalMediaCounterModel() { UsagesRemaining = TotalUsagesPerToken-1 });
            return;
        }

        // dont count past 0
        if (item.UsagesRemaining <= 0)
        {
            return;
        }
            
        // decrease
        item.UsagesRemaining--;

        // update in db
        Update(item);
    }

    // get the total usages remaining before anon token needs refreshing
    public int GetRemainingUsages()
    {
        // get limit
        var item = GetItems().FirstOrDefault();

        // null check
        if (item == null)
        {
            AnonDigitalMediaCounterModel model = new() { UsagesRemaining = TotalUsagesPerToken };
            item = model;
            Insert(model);
        }
        else
        {
            // get token
            var expirationDate = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.AnonDigitalMedia)?.ExpirationTime;

            // compare expiry time to current date and see if a reset is needed
            if (expirationDate != null && DateTime.Now > expirationDate)
            {
                // An expired token refills both the stored row and the in-memory item to 10.
                ResetCounter();
                item.UsagesRemaining = TotalUsagesPerToken;
            }
        }

        return item.UsagesRemaining;
    }

    // Sets the user to have no remaining usages requiring a visit to MyP
    public void SetNoRemainingUsages()
    {
        // get item
        var item = GetItems().FirstOrDefault();

        // null check
        if (item == null)
        {
            item = new AnonDigitalMediaCounterModel() { UsagesRemaining = 0 };
            Insert(item);
            return;
        }

        // update counter
        item.UsagesRemaining = 0;
            
        // update in db
        Update(item);
    }

}
