// Stand-in for DevExpress WPF (DevExpress.Mvvm): the message buttons and the commands made from them.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Mvvm
{
    /// <summary>  The button sets, with the values of System.Windows.MessageBoxButton  </summary>
    public enum MessageButton
    {
        OK = 0,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4
    }

    public enum MessageResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No
    }

    public interface IMessageButtonLocalizer
    {
        string Localize(MessageResult button);
    }

    public class UICommand
    {
        public object Id { get; set; }
        public object Caption { get; set; }
        public bool IsDefault { get; set; }
        public bool IsCancel { get; set; }

        /// <summary>  One command a button of the set: the first is the default one, Cancel (or No, where there is no Cancel) the cancel one  </summary>
        public static List<UICommand> GenerateFromMessageButton(MessageButton aButton, IMessageButtonLocalizer aLocalizer)
        {
            var lResults = aButton == MessageButton.OK ? new[] { MessageResult.OK }
                : aButton == MessageButton.OKCancel ? new[] { MessageResult.OK, MessageResult.Cancel }
                : aButton == MessageButton.YesNo ? new[] { MessageResult.Yes, MessageResult.No }
                : new[] { MessageResult.Yes, MessageResult.No, MessageResult.Cancel };
            var lCancel = lResults.Contains(MessageResult.Cancel) ? MessageResult.Cancel : MessageResult.No;
            return lResults.Select((t, i) => new UICommand
            {
                Id = t,
                Caption = aLocalizer.Localize(t),
                IsDefault = i == 0,
                IsCancel = t == lCancel
            }).ToList();
        }
    }
}
