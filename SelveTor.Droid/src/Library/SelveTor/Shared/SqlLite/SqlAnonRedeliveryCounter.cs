using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Shared.Encryption;

namespace Library.SelveTor.Shared.SqlLite;

/// <summary>
/// Counts redelivery uses for the anonymous tokens. These limits are public static and mutable, so
/// changing them affects every instance and any row created later.
/// </summary>
public class SqlAnonRedeliveryCounter : SqlConnection<AnonRedeliveryCounterModel>
{
    public static int TotalUsagesPerToken = 5;
    public static int UsagesLeftForDisplayWarning = 2;
    
    // reset the counter
    public void ResetCounter()
    {
        // get item
        var item = GetItems()?.FirstOrDefault();

        // null check
        if (item == null)
        {
            Insert(new AnonRedeliveryCounterModel() { UsagesRemaining = TotalUsagesPerToken });
            return;
        }

        // update counter
        item.UsagesRemaining = TotalUsagesPerToken;
            
        // update in db
        Update(item);
    }

    // decreases the usage counter
    public int DecreaseUsageCounter()
    {
        // get item
        var item = GetItems()?.FirstOrDefault();

        // null check
        if (item == null)
        {
            // A missing row counts as the first use and is stored as TotalUsagesPerToken minus 1
            // (4 by default).
            AnonRedeliveryCounterModel model = new() { UsagesRemaining = TotalUsagesPerToken - 1 };
            item = model;
            Insert(model);
        }
        else
        {
            // Once the tokens have expired, the count goes back to full before this use is taken
            // off. The refill is only written when the decrement below is written.
            if(ResetUsagesRemaining())
            {
                item.UsagesRemaining = TotalUsagesPerToken;
            }

            // dont count past 0
            if (item.UsagesRemaining > 0)
            {
                // decrease
                item.UsagesRemaining = item.UsagesRemaining - 1;

                // update in db
                Update(item);
            }
        }
        
        // Returns the count left after this use, so with the default of 5 a first use returns 4.
        return item.UsagesRemaining;
    }

    // get the total usages remaining before anon token needs refreshing
    public int GetRemainingUsages()
    {
        // get item
        var item = GetItems()?.FirstOrDefault();

        // null check
        if (item == null)
        {
            AnonRedeliveryCounterModel model = new() { UsagesRemaining = TotalUsagesPerToken };
            item = model;
            Insert(model);
        }
        else
        {
            if(ResetUsagesRemaining())
            {
                item.UsagesRemaining = TotalUsagesPerToken;
                // Unlike the other counters, the refill is written through the item already held
                // instead of by calling ResetCounter.
                Update(item);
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
            item = new AnonRedeliveryCounterModel() { UsagesRemaining = 0 };
            Insert(item);
            return;
        }

        // update counter
        item.UsagesRemaining = 0;
            
        // update in db
        Update(item);
    }

    /// <summary>
    /// True only when at least one of the two tokens has an expiry date and every token that has
    /// one has passed it. Uses UTC, unlike the other counters, which use local time.
    /// </summary>
    private bool ResetUsagesRemaining()
    {
        KeyChainHelper keyChainHelper = new();
        
        // get token
        var expirationDateForContentToken = LoginTokenHelper.GetAnonToken(keyChainHelper, AnonTokenType.AnonRedeliveryContent)?.ExpirationTime;
        var expirationDateForSsoToken = LoginTokenHelper.GetAnonToken(keyChainHelper, AnonTokenType.AnonRedelivery)?.ExpirationTime;

        // compare expiry time to current date and see if a reset is needed
        if (expirationDateForContentToken != null && 
            DateTime.UtcNow > expirationDateForContentToken && 
            (expirationDateForSsoToken == null || DateTime.UtcNow > expirationDateForSsoToken))
        {
            return true;
        }
        if(expirationDateForSsoToken != null && 
           DateTime.UtcNow > expirationDateForSsoToken && 
           (expirationDateForContentToken == null || DateTime.UtcNow > expirationDateForContentToken))
        {
            return true;
        }

        return false;
    }
}
