/*
 * Draws a green check when Value is true, a red cross when false, and neither when it is null, by
 * switching the Visibility of the two named paths from the Value property's change callback.
 */
using System.Windows;
using System.Windows.Controls;

namespace TelviFen
{
    /// <summary>
    /// Shows a check or a cross depending on a nullable boolean value
    /// </summary>
    public partial class BinaryCheck : UserControl
    {
        /// <summary>
        /// Regular setup
        /// </summary>
        public BinaryCheck()
        {
            InitializeComponent();
        }

        public bool? Value
        {
            get { return (bool?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// The default null matches both paths starting hidden in the markup; the callback runs
        /// only on changes, never for the default.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                "Value", 
                typeof(bool?), 
                typeof(BinaryCheck), 
                new FrameworkPropertyMetadata(
                    null,
                    new PropertyChangedCallback(OnValueChanged)));

        /// <summary>
        /// Update changes to the value
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        public static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            BinaryCheck parent = (BinaryCheck)obj;
            // Hidden rather than Collapsed keeps the control's layout size the same in every
            // state.
            if(parent.Value == true)
            {
                parent.True.Visibility = Visibility.Visible;
                parent.False.Visibility = Visibility.Hidden;
            }
            else if(parent.Value == false)
            {
                parent.True.Visibility = Visibility.Hidden;
                parent.False.Visibility = Visibility.Visible;
            }
            else
            {
                parent.True.Visibility = parent.False.Visibility = Visibility.Hidden;
            }
        }
    }
}
