/*
 * Tab item that adds a TabMargin Thickness dependency property for its template to bind to; it has
 * no behavior of its own.
 */
namespace SmartAudio.AlreTra.Core.Resources.Themes.Templates.Controls
{
    using System.Windows;
    using SmartAudio.Core.Controls;

    public class SmartAudioHPTabItem : SmartAudioTabItem
    {
        public SmartAudioHPTabItem()
        {
        }

        #region Custom properties

        /// <summary>
        /// Registered without metadata, so the default is a zero Thickness.
        /// </summary>
        public static readonly DependencyProperty TabMarginProperty =
            DependencyProperty.Register("TabMargin", typeof(Thickness),
            typeof(SmartAudioHPTabItem));

        public Thickness TabMargin
        {
          get { return (Thickness) base.GetValue(TabMarginProperty); }
          set { base.SetValue(TabMarginProperty, value); }
        } 

        #endregion
    }
}
