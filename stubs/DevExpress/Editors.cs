// Stand-in for DevExpress WPF (DevExpress.Xpf.Editors): editors built on plain WPF controls, each with an EditValue in step with the control's own value.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace DevExpress.Xpf.Editors
{
    internal static class EditValueHelper
    {
        /// <summary>  Registers EditValue for an editor, two-way by default, and keeps it in step with the control's own value  </summary>
        public static DependencyProperty Register(Type aOwner, DependencyProperty aValue)
        {
            DependencyProperty lEditValue = null;
            aValue.OverrideMetadata(aOwner, new FrameworkPropertyMetadata((d, e) => d.SetCurrentValue(lEditValue, e.NewValue)));
            lEditValue = DependencyProperty.Register("EditValue", typeof(object), aOwner,
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => d.SetCurrentValue(aValue, ConvertTo(e.NewValue, aValue.PropertyType))));
            return lEditValue;
        }

        private static object ConvertTo(object aValue, Type aType)
        {
            var lType = Nullable.GetUnderlyingType(aType) ?? aType;
            return aValue == null || lType.IsInstanceOfType(aValue) ? aValue : Convert.ChangeType(aValue, lType, CultureInfo.CurrentCulture);
        }
    }

    public class OpenPopupEventArgs : EventArgs
    {
    }

    public class ComboBoxEdit : ComboBox
    {
        public static readonly DependencyProperty EditValueProperty = EditValueHelper.Register(typeof(ComboBoxEdit), TextProperty);

        public ComboBoxEdit()
        {
            IsEditable = true;
        }

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        /// <summary>  Raised when the drop-down opens, before its list shows  </summary>
        public event EventHandler<OpenPopupEventArgs> PopupOpening;

        /// <summary>
        /// These arguments have no Cancel, so a handler cannot stop the drop-down opening as it can
        /// in DevExpress.
        /// </summary>
        protected override void OnDropDownOpened(EventArgs e)
        {
            PopupOpening?.Invoke(this, new OpenPopupEventArgs());
            base.OnDropDownOpened(e);
        }
    }

    public class ListBoxEdit : ListBox
    {
        public static readonly DependencyProperty EditValueProperty = EditValueHelper.Register(typeof(ListBoxEdit), SelectedValueProperty);

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public string DisplayMember
        {
            get { return DisplayMemberPath; }
            set { DisplayMemberPath = value; }
        }

        public string ValueMember
        {
            get { return SelectedValuePath; }
            set { SelectedValuePath = value; }
        }

        private RadioListBoxEditStyleSettings styleSettings;
        public RadioListBoxEditStyleSettings StyleSettings
        {
            get { return styleSettings; }
            set
            {
                styleSettings = value;
                ItemContainerStyle = value == null ? null : RadioListBoxEditStyleSettings.CreateItemStyle();
            }
        }
    }

    /// <summary>  Shows the items of a ListBoxEdit as radio buttons  </summary>
    public class RadioListBoxEditStyleSettings
    {
        internal static Style CreateItemStyle()
        {
            var lRadio = new FrameworkElementFactory(typeof(RadioButton));
            lRadio.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsSelected") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
            lRadio.SetValue(ContentControl.ContentProperty, new TemplateBindingExtension(ContentControl.ContentProperty));
            lRadio.SetValue(ContentControl.ContentTemplateProperty, new TemplateBindingExtension(ContentControl.ContentTemplateProperty));
            lRadio.SetValue(ContentControl.ContentTemplateSelectorProperty, new TemplateBindingExtension(ContentControl.ContentTemplateSelectorProperty));
            var lStyle = new Style(typeof(ListBoxItem));
            lStyle.Setters.Add(new Setter(Control.TemplateProperty, new ControlTemplate(typeof(ListBoxItem)) { VisualTree = lRadio }));
            return lStyle;
        }
    }

    public class ProgressBarEdit : ProgressBar
    {
        public static readonly DependencyProperty EditValueProperty = EditValueHelper.Register(typeof(ProgressBarEdit), ValueProperty);

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }
    }

    public class TextEdit : TextBox
    {
        public static readonly DependencyProperty EditValueProperty = EditValueHelper.Register(typeof(TextEdit), TextProperty);

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }
    }

    public class CheckEdit : CheckBox
    {
        public static readonly DependencyProperty EditValueProperty = EditValueHelper.Register(typeof(CheckEdit), IsCheckedProperty);

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }
    }

    /// <summary>  Edits the password of the PasswordBox it holds  </summary>
    public class PasswordBoxEdit : Decorator
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(PasswordBoxEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => (d as PasswordBoxEdit).SetPassword(e.NewValue as string)));

        private readonly PasswordBox passwordBox = new PasswordBox();

        public PasswordBoxEdit()
        {
            Child = passwordBox;
            passwordBox.PasswordChanged += (s, e) => SetCurrentValue(EditValueProperty, passwordBox.Password);
        }

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        private void SetPassword(string aPassword)
        {
            if (passwordBox.Password != (aPassword ?? string.Empty))
                passwordBox.Password = aPassword ?? string.Empty;
        }
    }
}
