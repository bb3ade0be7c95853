namespace SelveTor.Droid.RecycleView.Adapter;

/// <summary>
/// Used as the data source when binding to our collections.
/// </summary>
public class HomeCard : Card{

    public string Title { get; set; }

    public int CardIconId { get; set; }

    public bool Highlighted { get; set; } 

    public int Notifications { get; set; }
    public bool IsStampsCard { get; set; } = false;

    public bool IsVisible { get; set; } = true;

    public bool IsRedelivery { get; set; }

    public bool DeliveryPreferenceNotSet { get; set; } = false;
}
