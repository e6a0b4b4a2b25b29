/*
 * Turns calibration voltages from a throttle body's two position sensors (closed, open and resting
 * readings) into the values the wizard reports: a resting position, per-sensor knee points, and
 * min/max voltage and clamp limits. Both constructors store the readings and call CalculateValues.
 * It runs validateData and, only if that passes, sets the flip flags and then runs
 * CalculateRestPositionPercent, CalculateSlope, FindKnee and fillMinMax in that order, each
 * reading fields the previous step wrote. ValidData and ErrorString carry the outcome of
 * validation and of the knee check.
 */
using System;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class DBWWizardValueHelper
    {
        /// <summary>
        /// Added to the sensor1 knee before rounding when slack is allowed, which moves the
        /// accepted window from 9.5-10.5 to about 9.05-10.05.
        /// </summary>
        const double SLACK_VALUE = 0.45;
        double _restV1;
        double _restV2;
        double _rest1;
        double _rest2;
        double _closedTPS1Val;
        double _openTPS1Val;
        double _closedTPS2Val;
        double _openTPS2Val;
        double _slopeTPS1;
        double _slopeTPS2;
        double _kneeTPS1;
        double _kneeTPS2;
        bool _flipTPS1;
        bool _flipTPS2;
        bool _singleSpring;
        /// <summary>
        /// Motor current reading. The first constructor sets 1.1, which is above the 0.5 limit in
        /// validateData, so the current check passes.
        /// </summary>
        double _current;
        double _singleSpringRestingV1;
        double _singleSpringRestingV2;
        bool _allowSlackInKnee;

        /// <summary>
        /// Takes no current or single-spring resting voltages, so those resting fields stay 0.0,
        /// and validateData and fillMinMax read them when singleSpringThrottleBody is true.
        /// </summary>
        public DBWWizardValueHelper(float minV1, float maxV1, float midV1, float minV2, float maxV2, float midV2, bool singleSpringThrottleBody, bool allowSlackInKnee = false)
        {
            _restV1 = midV1;
            _restV2 = midV2;

            _closedTPS1Val = minV1;
            _openTPS1Val = maxV1;

            _closedTPS2Val = minV2;
            _openTPS2Val = maxV2;

            _current = 1.1;
            _singleSpring = singleSpringThrottleBody;
            _allowSlackInKnee = allowSlackInKnee;

            ValidData = false;
            ErrorString = "";

            CalculateValues();
        }

        public DBWWizardValueHelper(float minV1, float maxV1, float midV1, float minV2, float maxV2, float midV2, float cur, float singleRestV1, float singleRestV2, bool singleSpringThrottleBody, bool allowSlackInKnee = false)
        {
            _restV1 = midV1;
            _restV2 = midV2;

            _closedTPS1Val = minV1;
            _openTPS1Val = maxV1;

            _closedTPS2Val = minV2;
            _openTPS2Val = maxV2;

            _current = cur;
            _singleSpring = singleSpringThrottleBody;
            _singleSpringRestingV1 = singleRestV1;
            _singleSpringRestingV2 = singleRestV2;
            _allowSlackInKnee = allowSlackInKnee;

            ValidData = false;
            ErrorString = "";

            CalculateValues();
        }

        /// <summary>
        /// Holds a 0-10 scale while the calculation runs; fillMinMax multiplies it by 10 at the
        /// end, or sets 0 for single-spring bodies.
        /// </summary>
        public double RestingPositionPercent { get; private set; }
        /// <summary>
        /// _kneeTPS1 is on the 0-10 scale, so this reports it on 0-100.
        /// </summary>
        public double KneeTPS1 { get { return 10 * _kneeTPS1; } }
        public double KneeTPS2 { get { return 10 * _kneeTPS2; } }
        public double AClampLowVal { get; private set; }
        public double AClampHighVal { get; private set; }
        public double AMinVal { get; private set; }
        public double AMaxVal { get; private set; }
        public double BClampLowVal { get; private set; }
        public double BClampHighVal { get; private set; }
        public double BMinVal { get; private set; }
        public double BMaxVal { get; private set; }

        public bool ValidData { get; private set; }
        public string ErrorString { get; private set; }

        private void CalculateValues()
        {
            if (validateData())
            {
                // True when the sensor voltage falls as the throttle opens (closed at or above
                // open); it swaps the clamp limits in fillMinMax.
                _flipTPS1 = _closedTPS1Val < _openTPS1Val ? false : true;
                _flipTPS2 = _closedTPS2Val < _openTPS2Val ? false : true;

                CalculateRestPositionPercent();

                CalculateSlope();

                FindKnee();

                fillMinMax();
            }
        }

        private bool validateData()
        {
            // less then 0 or greater then 5
            if (_restV1 > 5 || _restV1 < 0 ||
                _closedTPS1Val > 5 || _closedTPS1Val < 0 ||
                _openTPS1Val > 5 || _openTPS1Val < 0)
            {
                ErrorString = "Error, sensor1 voltage was out of the range 0.0v-5.0v...";
                ValidData = false;
                return false;
            }

            if (_restV2 > 5 || _restV2 < 0 ||
                _closedTPS2Val > 5 || _closedTPS2Val < 0 ||
                _openTPS2Val > 5 || _openTPS2Val < 0)
            {
                ErrorString = "Error, sensor2 voltage was out of the range 0.0v-5.0v...";
                ValidData = false;
                return false;
            }

            // not too close to 5v
            double M = Math.Max(_closedTPS1Val, _openTPS1Val);
            double M2;
            // Either sensor above 4.7v is an error.
            M2 = _singleSpring ? Math.Max(_singleSpringRestingV2, _openTPS2Val) : Math.Max(_closedTPS2Val, _openTPS2Val);
            if (M > 4.7 || M2 > 4.7)
            {
                ErrorString = string.Format("Error: maximum sensor voltage cannot exceed 4.70 Volts for paired sensors (you have: {0:F2}v and {1:F2}v), this could prevent the ECU from detecting sensor errors.", M, M2);
                ValidData = false;
                return false;
            }

            if (_singleSpring == false)
            {
                double dif1 = Math.Abs(_restV1 - _closedTPS1Val);
                double dif2 = Math.Abs(_restV1 - _openTPS1Val);

                double dif3 = Math.Abs(_restV2 - _closedTPS2Val);
                double dif4 = Math.Abs(_restV2 - _openTPS2Val);

                // A dif1 greater than dif2 means the resting voltage sits nearer open than closed
                // on that sensor; this check is skipped for single-spring bodies.
                if (dif1 > dif2 || dif3 > dif4)
                {
                    // resting voltage is closer to the open position, wires might be switched
                    ErrorString = "Error, Check wiring... The motor control wires might be swapped.";
                    ValidData = false;
                    return false;
                }
            }

            // diff of open and close must be at least 0.5v

            if (Math.Abs(_closedTPS1Val - _openTPS1Val) < 0.5 ||
                (Math.Abs(_closedTPS2Val - _openTPS2Val)) < 0.5 && _current > 0.5)
            {
                // Because && binds tighter than ||, a small sensor1 span always fails here, while
                // a small sensor2 span fails only when _current is above 0.5; a current below 0.5
                // is then caught by the next check.
                ErrorString = "Error, the throttle body signal did not change (change less then 0.5v), please check that the throttle body signal wires are connected.";
                ValidData = false;
                return false;
            }

            if (_current < 0.5)
            {
                ErrorString = "Error, the throttle body is not moving, please check that the motor control wires are connected, and that voltage is supplied";
                ValidData = false;
                return false;
            }

            ValidData = true;
            return true;
        }

        private void CalculateRestPositionPercent()
        {
            // Fraction of travel from closed to rest, times 10. With closed 0.5 V, open 4.5 V and
            // rest 1.3 V this gives 10 * 0.8 / 4 = 2; a falling sensor with closed 4.5, open 0.5
            // and rest 3.6 gives 10 * -0.9 / -4 = 2.25, and the smaller value, 2, is kept.
            _rest1 = 10 * ((_restV1 - _closedTPS1Val) / (_openTPS1Val - _closedTPS1Val));
            _rest2 = 10 * ((_restV2 - _closedTPS2Val) / (_openTPS2Val - _closedTPS2Val));

            // one of these cannot be correct, use the min
            RestingPositionPercent = Math.Min(_rest1, _rest2);
        }

        private void CalculateSlope()
        {
            // Volts per unit of the 0-10 scale from closed to rest: with the example, (1.3 - 0.5)
            // / 2 = 0.4 and (3.6 - 4.5) / 2 = -0.45. This must run before fillMinMax rescales
            // RestingPositionPercent.
            _slopeTPS1 = (_restV1 - _closedTPS1Val) / (RestingPositionPercent - 0);
            _slopeTPS2 = (_restV2 - _closedTPS2Val) / (RestingPositionPercent - 0);
        }

        private void FindKnee()
        {
            // Projects where full travel lands at that slope, which equals 10 *
            // RestingPositionPercent / _rest1: 4 / 0.4 = 10 for sensor1 and about 8.89 for sensor2
            // in the example. Sensor1 reaches 10 only when its own rest value was the minimum.
            _kneeTPS1 = (_openTPS1Val - _closedTPS1Val) / _slopeTPS1;
            _kneeTPS2 = (_openTPS2Val - _closedTPS2Val) / _slopeTPS2;

            double val = _allowSlackInKnee ? Math.Round(_kneeTPS1 + SLACK_VALUE, 0) : Math.Round(_kneeTPS1, 0);

            // Only sensor1 is checked. Math.Round rounds half to even, so without slack a knee
            // from 9.5 to 10.5 passes. ValidData is cleared here, but CalculateValues still goes
            // on to fillMinMax.
            if (val != 10)
            {
                ValidData = false;
                ErrorString = "Error, a \"knee\" was found on sensor1. Sensor wires may be crossed. Please check wiring and try again.";
            }
        }

        private void fillMinMax()
        {
            // Widens the closed-open span by a twentieth of it on each side: closed 0.5 and open
            // 4.5 give 0.3 and 4.7. Min and Max make the result the same whichever end is higher.
            AMinVal = Math.Min(_closedTPS1Val - ((_openTPS1Val - _closedTPS1Val) / 20), _openTPS1Val + ((_openTPS1Val - _closedTPS1Val) / 20));

            AMaxVal = Math.Max(_closedTPS1Val - ((_openTPS1Val - _closedTPS1Val) / 20), _openTPS1Val + ((_openTPS1Val - _closedTPS1Val) / 20));

            // A falling sensor gets its clamp limits swapped, with 105 low and -5 high.
            AClampLowVal = _flipTPS1 == true ? 105 : -5;
            AClampHighVal = _flipTPS1 == true ? -5 : 105;

            if (_singleSpring == true)
            {
                // The single-spring resting voltage stands in for the closed voltage of sensor2.
                BMinVal = Math.Min(_singleSpringRestingV2 - ((_openTPS2Val - _singleSpringRestingV2) / 20), _openTPS2Val + ((_openTPS2Val - _singleSpringRestingV2) / 20));
                BMaxVal = Math.Max(_singleSpringRestingV2 - ((_openTPS2Val - _singleSpringRestingV2) / 20), _openTPS2Val + ((_openTPS2Val - _singleSpringRestingV2) / 20));
            }
            else
            {
                BMinVal = Math.Min(_closedTPS2Val - ((_openTPS2Val - _closedTPS2Val) / 20), _openTPS2Val + ((_openTPS2Val - _closedTPS2Val) / 20));

                BMaxVal = Math.Max(_closedTPS2Val - ((_openTPS2Val - _closedTPS2Val) / 20), _openTPS2Val + ((_openTPS2Val - _closedTPS2Val) / 20));
            }

            BClampLowVal = _flipTPS2 == true ? 105 : -5;
            BClampHighVal = _flipTPS2 == true ? -5 : 105;

            // Converts the 0-10 resting value to 0-100. This step must stay last, because
            // CalculateSlope read the unscaled value.
            RestingPositionPercent = _singleSpring == true ? 0 : RestingPositionPercent * 10;
        }
    }
}
