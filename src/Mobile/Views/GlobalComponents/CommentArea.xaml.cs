/*
 * Wraps a multi-line editor in a Syncfusion text input layout and exposes its text as a bindable
 * TextValue property.
 */
using Microsoft.Maui.Controls;

namespace VeldeLia.Mobile.Views.GlobalComponents
{
    #region CommentArea

    public partial class CommentArea
        : Syncfusion.Maui.Core.SfTextInputLayout
    {
        /// <summary>
        /// Defaults to null and binds two-way, so a page binding TextValue both receives typed text
        /// and can set it.
        /// </summary>
        public static readonly BindableProperty TextValueProperty =
           BindableProperty.Create("TextValue", typeof(string), typeof(CommentArea), null, BindingMode.TwoWay);

        public string TextValue
        {
            set => SetValue(TextValueProperty, value);
            get => (string)GetValue(TextValueProperty);
        }

        public CommentArea()
        {
            InitializeComponent();
            // Links the inner editor's Text to TextValue on this control, so each edit updates
            // TextValue and each set value shows in the editor.
            EditorEntry.SetBinding(Editor.TextProperty, new Binding(nameof(TextValue), source: this));
        }
    }

    #endregion
}
