using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Shared.Encryption;

namespace Library.SelveTor.Shared.SqlLite;

/// <summary>
/// Keeps a single row counting stamp-validation uses left for the current anonymous token, 10 per
/// token.
/// </summary>
public class SqlAnonStampValidateCounter : SqlConnection<AnonStampValidateCounterModel>
{
    // the total usages per token
    private const int totalUsagesPerToken = 10;

    // reset the countet
    public void ResetCounter()
    {
        // get item
        var item = GetItems()?.FirstOrDefault();

        // null check
        if (item == null)
        {
            // A missing row is created already full.
            Insert(new AnonStampValidateCounterModel() { UsagesRemaining = totalUsagesPerToken });
            return;
        }

        // update counter
        item.UsagesRemaining = totalUsagesPerToken;
            
        // update in db
        Update(item);
    }

    // decreases the usage counter
    public void DecreaseUsageCounter()
    {
        // get limit
        var item = GetItems()?.FirstOrDefault();

        // null check
        if (item == null)
        {
            // A missing row counts as a first use, so it is stored as 9 (10 minus 1).
            Insert(new AnonStampValidateCounterModel() { UsagesRemaining = totalUsagesPerToken-1 });
            return;
        }

        // dont count past 0
        if (item.UsagesRemaining <= 0)
        {
            // The counter stops at 0 and never goes negative.
            return;
        }
            
        // decrease
        item.UsagesRemaining = item.UsagesRemaining - 1;

        // update in db
        Update(item);
    }

    // get the total usages remaining before anon token needs refreshing
    public int GetRemainingUsages()
    {
        // get limit
        var item = GetItems()?.FirstOrDefault();

        // null check
        if (item == null)
        {
            // On first call the row is created full and no token expiry is checked.
            AnonStampValidateCounterModel model = new() { UsagesRemaining = totalUsagesPerToken };
            item = model;
            Insert(model);
        }
        else
        {
            // get token
            var expirationDate = LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.AnonStampValidate)?.ExpirationTime;

            // compare expiry time to current date and see if a reset is needed
            if (expirationDate != null && DateTime.Now > expirationDate)
            {
                // Once the token has expired, both the stored row and the returned item go back to
                // 10. This comparison uses local time.
                ResetCounter();
                item.UsagesRemaining = totalUsagesPerToken;
            }
        }

        return item.UsagesRemaining;
    }
        
    // Sets the user to have no remaining usages requiring a visit to MyP
    public void SetNoRemainingUsages()
    {
        // get item
        var item = GetItems()?.FirstOrDefault();

        // null check
        if (item == null)
        {
            // A missing row is created at 0 so the limit applies immediately.
            item = new AnonStampValidateCounterModel() { UsagesRemaining = 0 };
            Insert(item);
            return;
        }

        // update counter
        item.UsagesRemaining = 0;
            
        // update in db
        Update(item);
    }
}
