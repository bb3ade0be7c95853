// Stand-in for the Android platform (Mono.Android): the framework's own resource ids (android.R) that the code and the
// device's windows use.

using System;

namespace Android
{
	public partial class Resource
	{
		public partial class Id
		{
			public const int Background = 16908288;
			public const int Button1 = 16908313;
			public const int Button2 = 16908314;
			public const int Button3 = 16908315;
			public const int ButtonPanel = 16908868;
			public const int Content = 16908290;
			public const int Custom = 16908331;
			public const int Empty = 16908292;
			public const int Home = 16908332;
			public const int Icon = 16908294;
			public const int List = 16908298;
			public const int Message = 16908299;
			public const int Progress = 16908301;
			public const int Text1 = 16908308;
			public const int Text2 = 16908309;
			public const int Title = 16908310;
		}

		public partial class Attribute
		{
			public const int StateActivated = 16843518;
			public const int StateChecked = 16842912;
			public const int StateEnabled = 16842910;
			public const int StateFocused = 16842908;
			public const int StatePressed = 16842919;
			public const int StateSelected = 16842913;
			public const int SelectableItemBackground = 16843534;
		}

		public partial class Layout
		{
			public const int SimpleListItem1 = 17367043;
			public const int SimpleSpinnerItem = 17367048;
			public const int SimpleSpinnerDropDownItem = 17367049;
		}

		public partial class Color
		{
			public const int Black = 17170444;
			public const int Transparent = 17170445;
			public const int White = 17170443;
		}

		/// <summary>The framework id's name ("button1"), or null when it is not one of these.</summary>
		internal static string NameOfId (int id)
		{
			// Only the ids declared in Id give a name; other framework ids give null.
			foreach (var field in typeof (Id).GetFields ()) {
				if ((int) field.GetValue (null) == id)
					return char.ToLowerInvariant (field.Name [0]) + field.Name.Substring (1);
			}
			return null;
		}
	}
}
