/*
 * Names the kinds of control that can trigger a tracked action. Name is the text that BuildEvent
 * puts before "_" in an event's action trigger, and Button is used when none is given. No equality
 * is overridden, so instances match only by reference.
 */
namespace Library.SelveTor.Portable.Torvarel
{
    public class TorvarelActionTriggerType
    {
        public static TorvarelActionTriggerType LinearLayout = new TorvarelActionTriggerType("linear_layout");
        public static TorvarelActionTriggerType Button = new TorvarelActionTriggerType("button");
        public static TorvarelActionTriggerType Dropdown = new TorvarelActionTriggerType("dropdown");
        public static TorvarelActionTriggerType Icon = new TorvarelActionTriggerType("icon");
        public static TorvarelActionTriggerType Info = new TorvarelActionTriggerType("info");
        public static TorvarelActionTriggerType Link = new TorvarelActionTriggerType("link");
        public static TorvarelActionTriggerType Swipe = new TorvarelActionTriggerType("swipe");
        public static TorvarelActionTriggerType Tooltip = new TorvarelActionTriggerType("tooltip");

        public string Name { get; }

        public TorvarelActionTriggerType(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
