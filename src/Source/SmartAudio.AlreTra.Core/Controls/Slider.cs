/*
 * Slider that fills its selection track up to the current value and links endpoint and master
 * volume sliders through the mediator. Every ValueChanged runs two handlers: one redraws the
 * range, and the other copies Value into a per-instance MasterVolumeMute record and sends an
 * endpoint or master message according to the EndpointSlider role. Static flags shared by all
 * instances are raised around each send, so sliders moved by listeners do not broadcast back.
 * Static master volumes let each endpoint keep its value's ratio to its master.
 */
using SmartAudio.Core;

namespace SmartAudio.AlreTra.Core.Resources.Themes.Templates.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using SmartAudio.Core.Handlers;
    using SmartAudio.Core.Client;
    using SmartAudio.Core.Mediator;
    using System.Windows.Input;

    public class HPSlider : System.Windows.Controls.Slider
    {
        #region Custom Properties Declartion

        public static readonly DependencyProperty AlternateColorProperty =
            DependencyProperty.Register("AlternateColor", typeof(int),
            typeof(HPSlider), new PropertyMetadata(0, null));

        public int AlternateColor
        {
            get { return (int)GetValue(AlternateColorProperty); }
            set { SetValue(AlternateColorProperty, value); }
        }


        public static readonly DependencyProperty SmallImageProperty =
            DependencyProperty.Register("SmallImage", typeof(bool),
            typeof(HPSlider), new PropertyMetadata(false, null));

        public bool SmallImage
        {
            get { return (bool)GetValue(SmallImageProperty); }
            set { SetValue(SmallImageProperty, value); }
        }

        /// <summary>
        /// Selects the slider's role in volume linking: 1 and 2 are the playback and capture
        /// endpoints, and 3 and 4 are the playback and capture masters. Any other value only
        /// records Value in the shared record.
        /// </summary>
        public static readonly DependencyProperty EndpointSliderProperty =
            DependencyProperty.Register("EndpointSlider", typeof(int), typeof(HPSlider), new PropertyMetadata(0, null));

        public int EndpointSlider
        {
            get { return (int)GetValue(EndpointSliderProperty); }
            set { SetValue(EndpointSliderProperty, value); }
        }

        /// <summary>
        /// When true, value changes only broadcast EqSliderChanged and skip all volume linking.
        /// </summary>
        public static readonly DependencyProperty EqSliderProperty =
            DependencyProperty.Register("EqSlider", typeof(bool), typeof(HPSlider), new PropertyMetadata(false, null));

        public bool EqSlider
        {
            get { return (bool)GetValue(EqSliderProperty); }
            set { SetValue(EqSliderProperty, value); }
        }

        private string _toolTipFormat;

        public string AutoToolTipFormat
        {
            get { return _toolTipFormat; }
            set { _toolTipFormat = value; }
        }

        /// <summary>
        /// Ratio of this endpoint's value to its master's value; double.MaxValue marks it as not
        /// yet computed.
        /// </summary>
        public double _changeRatioPlayback = double.MaxValue;
        public double _changeRatioCapture = double.MaxValue;

        #endregion

        private RepeatButton _rangeSelection;

        /// <summary>
        /// Static and shared by every instance, like the flags below. It is raised while a master
        /// message is sent, so endpoint sliders moved in response skip their own sends and ratio
        /// updates.
        /// </summary>
        private static bool _masterMovedProgrammatically = false;
        /// <summary>
        /// Starts true, so a master slider ignores its own value changes until an endpoint slider
        /// has sent its message once and cleared this flag.
        /// </summary>
        public static bool _endpointMovedProgrammatically = true;    // 13aug2015
        public static bool _updatePlaybackPosition = false;
        public static bool _updateCapturePosition = false;

        /// <summary>
        /// Last value seen on each master. double.MaxValue means no master move yet, and the first
        /// master move then reports a change of 0.
        /// </summary>
        public static double _masterPlaybackVolume = double.MaxValue;
        public static double _masterCaptureVolume = double.MaxValue;

        /// <summary>
        /// While true, master moves still update the stored master volume but send no message.
        /// </summary>
        public static bool _isRestoreDefaults = false;

        /// <summary>
        /// Per-instance record passed as the payload of the endpoint and master messages; Value is
        /// written into its volume field before each send.
        /// </summary>
        private GlobalDefinitions.MasterVolumeMute _slider = new GlobalDefinitions.MasterVolumeMute();

        #region Costructor

        /// <summary>
        /// Each instance subscribes so endpoint sliders can refresh their ratio when the master
        /// level changes elsewhere.
        /// </summary>
        public HPSlider()
            : base()
        {
            // Slider properties
            IsSelectionRangeEnabled = true; // make range selection enabled
            IsMoveToPointEnabled = true;    //  move just to the point that user clicked

            // Register evenets
            ValueChanged += HPSlider_ValueChanged;
            ValueChanged += FormattedSlider_ValueChanged;

            // Register to the future changes of the devices
            ClientManager.Instance.Mediator.Register(Messages.EndpointMasterLevelChanged, p => { UpdateEndPointRatio(); });
        }
        #endregion

        #region Public Members
        public GlobalDefinitions.MasterVolumeMute SliderInfo
        {
            get
            {
                return _slider;
            }
        }
        #endregion

        #region Private Methods (events section)
        /// <summary>
        /// Each send here is bracketed by raising and lowering one static flag, so the value
        /// changes it causes in other sliders fall through the guards below.
        /// </summary>
        private void HPSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {           
            if (EqSlider)
            {
                ClientManager.Instance.Mediator.NotifyColleagues(Messages.EqSliderChanged);
            }
            else
            {
                _slider.volume = Value;

                if (EndpointSlider == 1)
                {
                    if (!_masterMovedProgrammatically)
                    {
                        // Raised during the send, so a master slider moved by listeners skips its
                        // own MasterVolumeChanged branch.
                        _endpointMovedProgrammatically = true;
                        ClientManager.Instance.Mediator.NotifyColleagues(Messages.MasterPlaybackSliderChanged, _slider);
                        _endpointMovedProgrammatically = false;

                        // For example, Value 30 with a stored master of 60 gives a ratio of 0.5.
                        _changeRatioPlayback = Value / _masterPlaybackVolume;
                        _updatePlaybackPosition = true;
                    }
                }
                else if (EndpointSlider == 2)
                {
                    if (!_masterMovedProgrammatically)
                    {
                        _endpointMovedProgrammatically = true;
                        ClientManager.Instance.Mediator.NotifyColleagues(Messages.MasterCaptureSliderChanged, _slider);
                        _endpointMovedProgrammatically = false;
                        _changeRatioCapture = Value / _masterCaptureVolume;
                        _updateCapturePosition = true;
                    }
                }
                else if (!_endpointMovedProgrammatically) // 13aug2015
                {
                    _slider.allEndpointsMuted = false;

                    if (EndpointSlider == 3)
                    {
                        // overwrite multiple endpoints with separate ratios
                        _masterPlaybackVolume = (_masterPlaybackVolume == double.MaxValue) ? Value : _masterPlaybackVolume;
                        // changeLength is the change since the last master move: a master at 40
                        // moved to 55 sends 15. On the first move the baseline was just set to
                        // Value, so it sends 0.
                        _slider.changeLength = Value - _masterPlaybackVolume;

                        // Raised so endpoint sliders moved by listeners skip their own messages
                        // and ratio updates.
                        _masterMovedProgrammatically = true;
                        if (!_isRestoreDefaults)
                        {
                           ClientManager.Instance.Mediator.NotifyColleagues(Messages.MasterVolumeChanged, _slider);
                        }
                        _masterMovedProgrammatically = false;

                        _updatePlaybackPosition = false;
                        _masterPlaybackVolume = Value;
                    }
                    else if (EndpointSlider == 4)
                    {
                        // overwrite multiple endpoints with separate ratios
                        _masterCaptureVolume = (_masterCaptureVolume == double.MaxValue) ? Value : _masterCaptureVolume;
                        _slider.changeLength = Value - _masterCaptureVolume;

                        _masterMovedProgrammatically = true;
                        if (!_isRestoreDefaults)
                        {
                            ClientManager.Instance.Mediator.NotifyColleagues(Messages.MasterMicChanged, _slider);
                        }
                        _masterMovedProgrammatically = false;

                        _updateCapturePosition = false;
                        _masterCaptureVolume = Value;
                    }
                }

                // Covers an endpoint that moved while a master broadcast was running: its ratio is
                // still computed the first time, so it does not stay at the sentinel once the
                // slider has moved.
                if (EndpointSlider == 1 && _changeRatioPlayback == double.MaxValue)
                {
                    _changeRatioPlayback = Value / _masterPlaybackVolume;
                    return;
                }
                if (EndpointSlider == 2 && _changeRatioCapture == double.MaxValue)
                {
                    _changeRatioCapture = Value / _masterCaptureVolume;
                }
            }
        }
        #endregion

        #region Private Methods (helpers slider section)
        /// <summary>
        /// Fills the selection track from Minimum to Value; it does nothing until the template
        /// supplies the range part.
        /// </summary>
        private void RefreshRange()
        {
            if (_rangeSelection != null)
            {
                SelectionStart = Minimum;
                SelectionEnd = Value;
            }
        }

        /// <summary>
        /// Recomputes the ratio against the current static master value; master roles and other
        /// roles are left unchanged.
        /// </summary>
        public void UpdateEndPointRatio()
        {
            if (EndpointSlider == 1)
            {
                _changeRatioPlayback = Value / _masterPlaybackVolume;
            }
            else if (EndpointSlider == 2)
            {
                _changeRatioCapture = Value / _masterCaptureVolume;
            }
        }
        private void FormattedSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            RefreshRange();
        }

        #endregion

        #region Private Methods (overrides section)

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A template without this named part leaves the field null and the range unfilled.
            _rangeSelection = Template.FindName("PART_SelectionRange", this) as RepeatButton;

            RefreshRange();
        }

        /// <summary>
        /// Changing a bound can coerce Value, so the range is redrawn here as well.
        /// </summary>
        protected override void OnMaximumChanged(double oldMaximum, double newMaximum)
        {
            base.OnMaximumChanged(oldMaximum, newMaximum);

            RefreshRange();
        }

        protected override void OnMinimumChanged(double oldMinimum, double newMinimum)
        {
            base.OnMinimumChanged(oldMinimum, newMinimum);

            RefreshRange();
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            this.Focus();
            base.OnMouseLeftButtonUp(e);
        } 
        #endregion
    }
}
