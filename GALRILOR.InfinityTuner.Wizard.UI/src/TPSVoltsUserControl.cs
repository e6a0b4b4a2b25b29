using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    /// <summary>
    /// Stock page "Set Throttle Range": the throttle sensor's voltages at closed and wide open
    /// throttle, with the live throttle position they give, so the range can be checked by moving
    /// the pedal.
    /// </summary>
    public class TPSVoltsUserControl : GenericWizardUserControl
    {
        public const string WIZARD_NAME = "Set Throttle Range";
        private const string LIVE_CHANNEL = "Throttle_raw [%]";

        private readonly Label _liveThrottle = UIRowsHelper.CreateLabel(string.Empty);

        public TPSVoltsUserControl()
            : base(WIZARD_NAME)
        {
        }

        protected override void AddStockRows(IList<Tuple<Control, Control, Control>> rows)
        {
            rows.AddOption(OptionNameInDefinitionFile.TPSVoltsMinMax, Font.FontFamily)
                .Add(UIRowsHelper.CreateLabelForOptionName("Throttle position (live)"), _liveThrottle);
        }

        public override void RefreshLiveData()
        {
            base.RefreshLiveData();
            float value = 0;
            _liveThrottle.Text = LiveDataSink.GetInstance().GetLiveData(LIVE_CHANNEL, ref value)
                ? string.Format("{0:0.0} %", value) : "N/A";
        }

        public override void DoBeforeActive()
        {
            base.DoBeforeActive();
            LiveDataSink.GetInstance().AddWatchChannel(LIVE_CHANNEL);
        }

        public override void DoBeforeDisactive()
        {
            LiveDataSink.GetInstance().RemoveWatchChannel(LIVE_CHANNEL);
            base.DoBeforeDisactive();
        }
    }
}
