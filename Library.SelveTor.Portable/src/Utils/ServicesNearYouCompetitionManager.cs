/*
 * Supplies the settings of the active map competition: its pin data JSON address, the found-it
 * text, the competition web page, the script that focuses a name field, and the names of the map
 * and modal images. Each property switches on CurrentCompetitionType, which is fixed to SantasElf,
 * so the SantasElf case is what gets returned; the default branches apply only if that value
 * changes. The JSON address and the focus script are the same in both branches.
 */
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;

namespace Library.SelveTor.Portable.Utils;

public class ServicesNearYouCompetitionManager
{
    /// <summary>
    /// Changing this one value switches every property below to its matching branch.
    /// </summary>
    public static ServicesNearYouCompetitionType CurrentCompetitionType => ServicesNearYouCompetitionType.SantasElf;


    public static string CurrentCompetitionJsonUrl
    {
        get
        {
            switch (CurrentCompetitionType)
            {
                case ServicesNearYouCompetitionType.SantasElf:
                    return "https://www.selvetor.com/sites/default/files/json/pin.json";

                default:
                    return "https://www.selvetor.com/sites/default/files/json/pin.json";
            }
        }
    }

    /// <summary>
    /// Both texts come from StringResource, so they follow the app's resource strings.
    /// </summary>
    public static string CurrentCompetitionText
    {
        get
        {
            switch (CurrentCompetitionType)
            {
                case ServicesNearYouCompetitionType.SantasElf:
                    return StringResource.you_found_santas_elf;

                default:
                    return StringResource.you_found_the_golden_pin;
            }
        }
    }

    public static string CurrentCompetitionUrl
    {
        get
        {
            switch (CurrentCompetitionType)
            {
                case ServicesNearYouCompetitionType.SantasElf:
                    return "https://www.selvetor.com/elf-competition";

                default:
                    return "https://www.selvetor.com/app-page/competition";
            }
        }
    }

    /// <summary>
    /// Returns JavaScript source text that, when run in a page, focuses the element whose id is
    /// edit-your-name-.
    /// </summary>
    public static string CurrentCompetitionFocusNameFieldJavascript
    {
        get
        {
            switch (CurrentCompetitionType)
            {
                case ServicesNearYouCompetitionType.SantasElf:
                    return "document.getElementById('edit-your-name-').focus();";

                default:
                    return "document.getElementById('edit-your-name-').focus();";
            }
        }
    }

    public static string CurrentCompetitionMapImage
    {
        get
        {
            switch (CurrentCompetitionType)
            {
                case ServicesNearYouCompetitionType.SantasElf:
                    return "ic_map_santas_elf";

                default:
                    return "ic_map_golden_pin";
            }
        }
    }

    public static string CurrentCompetitionModalImage
    {
        get
        {
            switch (CurrentCompetitionType)
            {
                case ServicesNearYouCompetitionType.SantasElf:
                    return "ic_santas_elf";

                default:
                    return "ic_golden_pin";
            }
        }
    }
}
