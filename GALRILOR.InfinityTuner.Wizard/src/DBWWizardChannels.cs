/*
 * Connects the drive-by-wire setup wizard to a calibration. InitOptionsAndAddToCalibration builds
 * the wizard's own option objects, registers them with the calibration unless a same-named option
 * is already there, and looks up further options by name, recording any that are absent. Available
 * and WhyIsNotAvailable report only on the first throttle's options. The second throttle's options
 * are created only when the calibration carries its user-enable option, which sets SupportDBW2.
 * The write methods then push computed values into those options, and the save/restore pairs raise
 * the duty-cycle limits to 90 and later write back the saved values.
 */
using GALRILOR.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace GALRILOR.InfinityTuner.Wizard
{
    public class DBWWizardChannels
    {
        #region members
        /// <summary>
        /// These names are looked up in the calibration, not created. The first must exist for
        /// Available to be true, and the presence of the second alone decides SupportDBW2.
        /// </summary>
        public static readonly string OPTION_NAME_DBW1_USER_ENABLE = "Drive-by-Wire 1 User Enable";  
        public static readonly string OPTION_NAME_DBW2_USER_ENABLE = "Drive-by-Wire 2 User Enable";
        /// <summary>
        /// Assigned only at the end of InitOptionsAndAddToCalibration; IsMarineModel and
        /// WriteTuningValues read it.
        /// </summary>
        private IOptionsContainer _cal;

        //error messages
        public string ErrorString { get; private set; }

        //setup channels
        private List<ICalibrationOptionBase> _DBW1Options;     //all the Options available to the whole wizard process
        /// <summary>
        /// Names looked up but not found in the calibration; any entry makes Available false and is
        /// listed under Missing options.
        /// </summary>
        private List<string> _missingDBW1OptionNames;

        //checkbox
        public BooleanCalibrationOptionFromNoOp DBW1UserEnable;
        /// <summary>
        /// Stays null unless SupportDBW2 is true, as does DBW2AutoCALEnable; DBW1UserEnable is null
        /// when its option is missing.
        /// </summary>
        public BooleanCalibrationOptionFromNoOp DBW2UserEnable;
        public DBWAutoCALDuty DBWAutoCALDuty;
        public DBW1AutoCALEnable DBW1AutoCALEnable;
        public DBW2AutoCALEnable DBW2AutoCALEnable;

        //max duty cycles
        private Single2DTableCalibrationOption _DBW1DutyMax;
        private SingleCalibrationOptionFromNoOp _DBWCloseDutyMax;
        /// <summary>
        /// Filled from the model by the SaveAndSet methods and written back by the Restore methods;
        /// until a save runs they hold null and 0.
        /// </summary>
        private float[][] _DBW1DutyMaxSave;
        private float _DBWCloseDutyMaxSaved;

        //setup channels
        private DBWAPP1MinMax _DBWAPP1MinMax;
        private DBWAPP1Clamp _DBWAPP1Clamp;
        private DBWAPP2MinMax _DBWAPP2MinMax;
        private DBWAPP2Clamp _DBWAPP2Clamp;
        private DBW1TPSAMinMax _DBW1TPSAMinMax;
        private DBW1TPSAClamp _DBW1TPSAClamp;
        private DBW1TPSBMinMax _DBW1TPSBMinMax;
        private DBW1TPSBClamp _DBW1TPSBClamp;
        private DBW2TPSAMinMax _DBW2TPSAMinMax;
        private DBW2TPSAClamp _DBW2TPSAClamp;
        private DBW2TPSBMinMax _DBW2TPSBMinMax;
        private DBW2TPSBClamp _DBW2TPSBClamp;
        private DBWAPP12Rel _DBWAPP12Rel;
        private DBW1TPSABRel _DBW1TPSABRel;
        private DBW2TPSABRel _DBW2TPSABRel;
        private DBWBias _DBWBias;

        //tuning channels
        private SingleCalibrationOptionFromNoOp _DBWFreq;
        private SingleCalibrationOptionFromNoOp _DBWKd;
        private SingleCalibrationOptionFromNoOp _DBWKi;
        private SingleCalibrationOptionFromNoOp _DBWKp;
        private SingleCalibrationOptionFromNoOp _DBWIntegralClampH;
        private SingleCalibrationOptionFromNoOp _DBWIntegralClampL;

        //BTO channels
        private DBWBTOEnable _DBWBTOEnable;
        private DBWBTOAPP _DBWBTOAPP;
        private DBWBTORPM _DBWBTORPM;
        private DBWBTOSpeed _DBWBTOSpeed;
        private DBWBTOTime _DBWBTOTime;

        //tps volts channels
        private DBWTPSVoltsMinMax _DBWTPSVolts;
        private DBWTPSVoltsMinMaxClamp _DBWTPSVoltsClamp;

        //Idle Feedback Invert
        private DBWIdleFeedbackInvert _DBWIdleFeedbackInvert;

        //resting positions
        private double _restingPositionPercent;
        #endregion

        //must be called before any other functions called
        public void InitOptionsAndAddToCalibration(IOptionsContainer cal)
        {
            // Both lists are rebuilt on every call, so a second call drops the earlier state; _cal
            // is assigned only at the end, so a throw part-way leaves it unset.
            _DBW1Options = new List<ICalibrationOptionBase>();
            _missingDBW1OptionNames = new List<string>();

            //local function to add new instance of parameter channel to calibration
            Action<ICalibrationOptionBase> AddOption = (option) =>
            {
                _DBW1Options.Add(option);

                // Every option is tracked in _DBW1Options, but it is added to the calibration only
                // when no option of that name exists. When one does exist, the field keeps the
                // wizard's new instance while the calibration keeps its existing one.
                if (!cal.ContainsOption(option.Name))
                {
                    cal.AddOption(option); //This is a class reference so we can edit any member as required
                }
            };

            //Initialise any options which need to be able to have their ReadOnly property controlled based on configuration
            DBWAutoCALDuty = new DBWAutoCALDuty(cal);
            AddOption(DBWAutoCALDuty);

            DBW1AutoCALEnable = new DBW1AutoCALEnable(cal);
            AddOption(DBW1AutoCALEnable);

            //load up the DBW calibration parameters
            _DBWAPP1MinMax = new DBWAPP1MinMax(cal);
            AddOption(_DBWAPP1MinMax);
            _DBWAPP1Clamp = new DBWAPP1Clamp(cal);
            AddOption(_DBWAPP1Clamp);
            _DBWAPP2MinMax = new DBWAPP2MinMax(cal);
            AddOption(_DBWAPP2MinMax);
            _DBWAPP2Clamp = new DBWAPP2Clamp(cal);
            AddOption(_DBWAPP2Clamp);
            _DBW1TPSAMinMax = new DBW1TPSAMinMax(cal);
            AddOption(_DBW1TPSAMinMax);
            _DBW1TPSAClamp = new DBW1TPSAClamp(cal);
            AddOption(_DBW1TPSAClamp);
            _DBW1TPSBMinMax = new DBW1TPSBMinMax(cal);
            AddOption(_DBW1TPSBMinMax);
            _DBW1TPSBClamp = new DBW1TPSBClamp(cal);
            AddOption(_DBW1TPSBClamp);
            _DBW1TPSABRel = new DBW1TPSABRel(cal);
            AddOption(_DBW1TPSABRel);
            _DBWBias = new DBWBias(cal);
            AddOption(_DBWBias);

            //initialise the BTO options
            _DBWBTOEnable = new DBWBTOEnable(cal);
            AddOption(_DBWBTOEnable);
            _DBWBTOAPP = new DBWBTOAPP(cal);
            AddOption(_DBWBTOAPP);
            _DBWBTORPM = new DBWBTORPM(cal);
            AddOption(_DBWBTORPM);
            _DBWBTOSpeed = new DBWBTOSpeed(cal);
            AddOption(_DBWBTOSpeed);
            _DBWBTOTime = new DBWBTOTime(cal);
            AddOption(_DBWBTOTime);

            //initialise the TPS Volts options
            _DBWTPSVolts = new DBWTPSVoltsMinMax(cal);
            AddOption(_DBWTPSVolts);
            _DBWTPSVoltsClamp = new DBWTPSVoltsMinMaxClamp(cal);
            AddOption(_DBWTPSVoltsClamp);

            //Initialise the Idle Feedback Invert
            _DBWIdleFeedbackInvert = new DBWIdleFeedbackInvert(cal);
            AddOption(_DBWIdleFeedbackInvert);

            //checkboxes
            var optionName = OPTION_NAME_DBW1_USER_ENABLE;
            // From here on, options are looked up rather than created. Each one found is tracked
            // for availability; each name not found goes to _missingDBW1OptionNames and leaves its
            // field null.
            if (!cal.ContainsOption(optionName))
                _missingDBW1OptionNames.Add(optionName);
            else
            {
                DBW1UserEnable = cal.GetOptionAs<BooleanCalibrationOptionFromNoOp>(optionName);
                _DBW1Options.Add(DBW1UserEnable);
            }

            //tuning channels
            optionName = "DBW Frequency";
            if (!cal.ContainsOption(optionName))
                _missingDBW1OptionNames.Add(optionName);
            else
            {
                _DBWFreq = cal.GetOptionAs<SingleCalibrationOptionFromNoOp>(optionName);
                _DBW1Options.Add(_DBWFreq);
            }

            optionName = "DBW Derivative Gain"; 
            if (!cal.ContainsOption(optionName))
                _missingDBW1OptionNames.Add(optionName);
            else
            {
                _DBWKd = cal.GetOptionAs<SingleCalibrationOptionFromNoOp>(optionName);
                _DBW1Options.Add(_DBWKd);
            }

            optionName = "DBW Integral Gain";
            if (!cal.ContainsOption(optionName))
                _missingDBW1OptionNames.Add(optionName);
            else
            {
                _DBWKi = cal.GetOptionAs<SingleCalibrationOptionFromNoOp>(optionName);
                _DBW1Options.Add(_DBWKi);
            }

            optionName = "DBW Proportional Gain";
            if (!cal.ContainsOption(optionName))
                _missingDBW1OptionNames.Add(optionName);
            else
            {
                _DBWKp = cal.GetOptionAs<SingleCalibrationOptionFromNoOp>(optionName);
                _DBW1Options.Add(_DBWKp);
            }

            optionName = "DBW Integral Clamp High";
            if (!cal.ContainsOption(optionName))
                _missingDBW1OptionNames.Add(optionName);
            else
            {
                _DBWIntegralClampH = cal.GetOptionAs<SingleCalibrationOptionFromNoOp>(optionName);
                _DBW1Options.Add(_DBWIntegralClampH);
            }

            optionName = "DBW Integral Clamp Low";
            if (!cal.ContainsOption(optionName))
                _missingDBW1OptionNames.Add(optionName);
            else
            {
                _DBWIntegralClampL = cal.GetOptionAs<SingleCalibrationOptionFromNoOp>(optionName);
                _DBW1Options.Add(_DBWIntegralClampL);
            }

            // The two duty-cycle limits found here are the ones the SaveAndSet and Restore methods
            // change; when they are absent, those methods return false.
            optionName = "DBW_Close duty cycle limit";
            if (!cal.ContainsOption(optionName))
                _missingDBW1OptionNames.Add(optionName);
            else
            {
                _DBWCloseDutyMax = cal.GetOptionAs<SingleCalibrationOptionFromNoOp>(optionName);
                _DBW1Options.Add(_DBWCloseDutyMax);
            }

            optionName = "DBW1_DutyMax table";
            if (!cal.ContainsOption(optionName))
                _missingDBW1OptionNames.Add(optionName);
            else
            {
                _DBW1DutyMax = cal.GetOptionAs<Single2DTableCalibrationOption>(optionName);
                _DBW1Options.Add(_DBW1DutyMax);
            }

            // Created after the lookups but still through AddOption, so it counts toward Available
            // like the earlier created options.
            _DBWAPP12Rel = new DBWAPP12Rel(cal);
            AddOption(_DBWAPP12Rel);

            //if 2nd DBW is supported
            if (cal.ContainsOption(OPTION_NAME_DBW2_USER_ENABLE))
            {
                SupportDBW2 = true;

                //2nd DBW options are added to the calibration only, not to the DBW1 option list
                Action<ICalibrationOptionBase> AddOptionToCalibration = (option) =>
                {
                    if (!cal.ContainsOption(option.Name))
                    {
                        cal.AddOption(option);
                    }
                };

                // GetOptionAs is called without a presence check because the enclosing condition
                // has just confirmed this option exists.
                DBW2UserEnable = cal.GetOptionAs<BooleanCalibrationOptionFromNoOp>(OPTION_NAME_DBW2_USER_ENABLE);
                this.DBW2AutoCALEnable = new DBW2AutoCALEnable(cal);
                AddOptionToCalibration(DBW2AutoCALEnable);

                //load up the DBW calibration parameters
                _DBW2TPSAMinMax = new DBW2TPSAMinMax(cal);
                AddOptionToCalibration(_DBW2TPSAMinMax);
                _DBW2TPSAClamp = new DBW2TPSAClamp(cal);
                AddOptionToCalibration(_DBW2TPSAClamp);
                _DBW2TPSBMinMax = new DBW2TPSBMinMax(cal);
                AddOptionToCalibration(_DBW2TPSBMinMax);
                _DBW2TPSBClamp = new DBW2TPSBClamp(cal);
                AddOptionToCalibration(_DBW2TPSBClamp);
                _DBW2TPSABRel = new DBW2TPSABRel(cal);
                AddOptionToCalibration(_DBW2TPSABRel);
            }
            else
            {
                SupportDBW2 = false;
            }

            _cal = cal;
        }

        public bool Available
        {
            get 
            {
                // Reads _DBW1Options, so it fails before InitOptionsAndAddToCalibration has run;
                // true needs every tracked option available and no looked-up name missing.
                return _DBW1Options.All(o => o.Available) && _missingDBW1OptionNames.Count == 0; 
            }
        }

        public string WhyIsNotAvailable
        {
            get 
            {
                // Collects the EL item names used by each unavailable option, deduplicated, so two
                // options sharing a missing item list it once; the lazy query is re-run by Count
                // and by ToArray.
                var missingChannelNames = _DBW1Options
                    .Where(o => !o.Available)
                    .SelectMany(o => o.UsedELItemNames)
                    .Distinct();

                StringBuilder sb = new StringBuilder();

                // Each section is written only when it has entries, so a fully available set gives
                // an empty string; if only "DBW Frequency" is absent, the text is the Missing
                // options heading followed by that name.
                if (missingChannelNames.Count() != 0)
                {
                    sb.AppendLine("Missing channels:");
                    sb.AppendLine(string.Join(", ", missingChannelNames.ToArray()));
                    sb.AppendLine();
                }

                if (_missingDBW1OptionNames.Count() != 0)
                {
                    sb.AppendLine("Missing options:");
                    sb.AppendLine(string.Join(", ", _missingDBW1OptionNames.ToArray()));
                }

                return sb.ToString() ; 
            }
        }

        public bool IsMarineModel
        {
            get
            {
                // Needs _cal, so it is only valid after InitOptionsAndAddToCalibration.
                return _cal.ModelInfo.IsMarineModel;
            }
        }

        public bool SupportDBW2
        {
            get;
            private set;
        }

        public bool SaveAndSetDBWCloseDutyMaxState()
        {
            // Returns false without changing anything when the option was not found or is
            // unavailable; otherwise it reads the model's current value, saves it, and sets the
            // limit to 90.
            if (_DBWCloseDutyMax == null || !_DBWCloseDutyMax.Available)
                return false; //not available

            _DBWCloseDutyMax.ReadFromModel();
            _DBWCloseDutyMaxSaved = _DBWCloseDutyMax.Value;
            _DBWCloseDutyMax.Value = 90.0f;

            return true;
        }

        public bool RestoreDBWCloseDutyMaxState()
        {
            if (_DBWCloseDutyMax == null || !_DBWCloseDutyMax.Available)
                return false; //not available

            // Reads from the model, then writes back the value stored by
            // SaveAndSetDBWCloseDutyMaxState; without an earlier successful save, that value is 0.
            _DBWCloseDutyMax.ReadFromModel();
            _DBWCloseDutyMax.Value = _DBWCloseDutyMaxSaved;

            return true;
        }

        public bool SaveAndSetDBW1DutyMaxState()
        {
            if (_DBW1DutyMax == null || !_DBW1DutyMax.Available)
                return false; //not available

            _DBW1DutyMax.ReadFromModel();
            _DBW1DutyMaxSave = _DBW1DutyMax.Value;

            // The replacement table has 6 rows of 7 cells, all set to 90.
            float[][] newMaxValue = new float[6][]
            {
                new float[] {90.0f, 90.0f, 90.0f, 90.0f, 90.0f, 90.0f, 90.0f},
                new float[] {90.0f, 90.0f, 90.0f, 90.0f, 90.0f, 90.0f, 90.0f},
                new float[] {90.0f, 90.0f, 90.0f, 90.0f, 90.0f, 90.0f, 90.0f},
                new float[] {90.0f, 90.0f, 90.0f, 90.0f, 90.0f, 90.0f, 90.0f},
                new float[] {90.0f, 90.0f, 90.0f, 90.0f, 90.0f, 90.0f, 90.0f},
                new float[] {90.0f, 90.0f, 90.0f, 90.0f, 90.0f, 90.0f, 90.0f},
            };

            _DBW1DutyMax.Value = newMaxValue;

            return true;
        }

        public bool RestoreDBW1DutyMaxState()
        {
            if (_DBW1DutyMax == null || !_DBW1DutyMax.Available)
                return false; //not available

            _DBW1DutyMax.ReadFromModel();
            // Without an earlier successful SaveAndSetDBW1DutyMaxState the saved table is null,
            // and that null is what gets assigned.
            _DBW1DutyMax.Value = _DBW1DutyMaxSave;

            return true;
        }

        public bool WriteCalculatedValues(DBWWizardValueHelper DBWAPPValues,
            DBWWizardValueHelper DBWTPS1Values,
            DBWWizardValueHelper DBWTPS2Values,
            bool twoThrottleBodies, 
            bool singleSpring)
        {
            var result = false;

            // Bias points come from the first throttle's resting position only, even when there
            // are two throttle bodies.
            _restingPositionPercent = DBWTPS1Values.RestingPositionPercent;

            // Values are written only while the model is stopped, and if Stop fails nothing is
            // written. Once stopped, the finally block always attempts Start, even when a write
            // throws, and the exception still propagates afterwards.
            if (!ConnectedModel.Stop())
            {
                ErrorString = ("Could not stop the model to commit changes");
                return false;
            }

            try
            {
                _DBWAPP1MinMax.Value = new Range((float)DBWAPPValues.AMinVal, (float)DBWAPPValues.AMaxVal);
                _DBWAPP2MinMax.Value = new Range((float)DBWAPPValues.BMinVal, (float)DBWAPPValues.BMaxVal);
                _DBWAPP1Clamp.Value = new Range((float)DBWAPPValues.AClampLowVal, (float)DBWAPPValues.AClampHighVal);
                _DBWAPP2Clamp.Value = new Range((float)DBWAPPValues.BClampLowVal, (float)DBWAPPValues.BClampHighVal);

                // A knee at or above 95 writes 0, 50, 100 to both the option and the raw
                // DBW_APP_12_Rel array. Below 95 the option gets 0, 100, 100, while the raw array
                // takes the knee as its middle point: a knee of 60 gives 0, 60, 100.
                if (DBWAPPValues.KneeTPS2 >= 95.0)
                {
                    _DBWAPP12Rel.Value = new float[] { 0.0f, 50.0f, 100.0f };
                    ELGenericItem.SetArray(Tuple.Create("DBW_APP_12_Rel", ELStructFieldNames.value_1D), new float[] { 0.0f, 50.0f, 100.0f });
                }
                else
                {
                    _DBWAPP12Rel.Value = new float[] { 0.0f, 100.0f, 100.0f };

                    ELGenericItem.SetArray(Tuple.Create("DBW_APP_12_Rel", ELStructFieldNames.value_1D),
                        new float[] { 0.0f, (float)DBWAPPValues.KneeTPS2, 100.0f });
                }

                _DBW1TPSAMinMax.Value = new Range((float)DBWTPS1Values.AMinVal, (float)DBWTPS1Values.AMaxVal);
                _DBW1TPSAClamp.Value = new Range((float)DBWTPS1Values.AClampLowVal, (float)DBWTPS1Values.AClampHighVal);
                _DBW1TPSBMinMax.Value = new Range((float)DBWTPS1Values.BMinVal, (float)DBWTPS1Values.BMaxVal);
                _DBW1TPSBClamp.Value = new Range((float)DBWTPS1Values.BClampLowVal, (float)DBWTPS1Values.BClampHighVal);
                // The TPS volts options reuse the first throttle's sensor A range and clamp, so
                // they always match _DBW1TPSAMinMax and _DBW1TPSAClamp.
                _DBWTPSVolts.Value = new Range((float)DBWTPS1Values.AMinVal, (float)DBWTPS1Values.AMaxVal);
                _DBWTPSVoltsClamp.Value = new Range((float)DBWTPS1Values.AClampLowVal, (float)DBWTPS1Values.AClampHighVal);

                // singleSpring takes priority over the knee test. The option's middle point is
                // halfway from sensor B's minimum to 100, so BMinVal 20 gives 20, 60, 100, while
                // the raw DBW1_TPS_AB_Rel array is set to 0, 50, 100.
                if (singleSpring)
                {
                    _DBW1TPSABRel.Value = new float[] { (float)DBWTPS1Values.BMinVal, (float)DBWTPS1Values.BMinVal + (100 - (float)DBWTPS1Values.BMinVal) / 2, 100.0f}; 
                    ELGenericItem.SetArray(Tuple.Create("DBW1_TPS_AB_Rel", ELStructFieldNames.value_1D), new float[] { 0.0f, 50.0f, 100.0f });
                }
                else if (DBWTPS1Values.KneeTPS2 >= 95.0)
                {
                    _DBW1TPSABRel.Value = new float[] { 0.0f, 50.0f, 100.0f };
                    ELGenericItem.SetArray(Tuple.Create("DBW1_TPS_AB_Rel", ELStructFieldNames.value_1D), new float[] { 0.0f, 50.0f, 100.0f });    
                }
                else
                {
                    _DBW1TPSABRel.Value = new float[] { 0.0f, 100.0f, 100.0f };

                    ELGenericItem.SetArray(Tuple.Create("DBW1_TPS_AB_Rel", ELStructFieldNames.value_1D),
                        new float[] { 0.0f, (float)DBWTPS1Values.KneeTPS2, 100.0f });
                }

                // At 1.0 or less the bias array is left as it was; otherwise it becomes five
                // points around the resting position, e.g. 8 gives 0, 7.5, 8, 8.5, 100.
                if (_restingPositionPercent > 1.0)
                {
                    ELGenericItem.SetArray(Tuple.Create("DBW_Bias [%]", ELStructFieldNames.value_1D),
                    new float[] { 0.0f, 
                                    (float)(DBWTPS1Values.RestingPositionPercent - 0.5),
                                    (float)(DBWTPS1Values.RestingPositionPercent),
                                    (float)(DBWTPS1Values.RestingPositionPercent + 0.5), 
                                    100.0f });
                }
   
                // twoThrottleBodies needs the second throttle's fields, which exist only when
                // SupportDBW2 is true. Its relation array follows the same knee rule as above but
                // has no single-spring case.
                if(twoThrottleBodies)
                {

                    _DBW2TPSAMinMax.Value = new Range((float)DBWTPS2Values.AMinVal, (float)DBWTPS2Values.AMaxVal);
                    _DBW2TPSAClamp.Value = new Range((float)DBWTPS2Values.AClampLowVal, (float)DBWTPS2Values.AClampHighVal);
                    _DBW2TPSBMinMax.Value = new Range((float)DBWTPS2Values.BMinVal, (float)DBWTPS2Values.BMaxVal);
                    _DBW2TPSBClamp.Value = new Range((float)DBWTPS2Values.BClampLowVal, (float)DBWTPS2Values.BClampHighVal);

                    if (DBWTPS2Values.KneeTPS2 >= 95.0)
                    {
                        _DBW2TPSABRel.Value = new float[] { 0.0f, 50.0f, 100.0f };
                        ELGenericItem.SetArray(Tuple.Create("DBW2_TPS_AB_Rel", ELStructFieldNames.value_1D), new float[] { 0.0f, 50.0f, 100.0f });
                    }
                    else
                    {
                        _DBW2TPSABRel.Value = new float[] { 0.0f, 100.0f, 100.0f };

                        ELGenericItem.SetArray(Tuple.Create("DBW2_TPS_AB_Rel", ELStructFieldNames.value_1D),
                            new float[] { 0.0f, (float)DBWTPS2Values.KneeTPS2, 100.0f });
                    }
                }

                //set feedback invert to disabled so no partial feedback signal on key turn
                _DBWIdleFeedbackInvert.Value = false;
            }
            finally
            {
                // result is true only if Start succeeds; an exception from a write skips the code
                // below, so ErrorString is not set in that case.
                result = ConnectedModel.Start();
            }

            // ErrorString is set only on failure and never cleared, so after a success it may
            // still hold an earlier message.
            if (!result)
            {
                ErrorString = ("Changes were made, however the model could not be started");
            }

            return result;
        }

        /// <summary>
        /// Returns a single-quoted, JSON-like script with an empty scope and a data map from option
        /// names to string values; nothing here checks that those options exist.
        /// </summary>
        public static string GetDefaultScript()
        {
            return "{'scope':{},'data':{" +
                "'DBW Idle Control Range': '5'," +
                "'DBW Frequency': '8000'," +
                "'DBW Proportional Gain': '2'," +
                "'DBW Integral Gain': '2'," +
                "'DBW Derivative Gain': '0.01'," +
                "'DBW Integral Clamp High': '20'," +
                "'DBW Accel Pedal Smoothing': '0.5'," +
                "'DBW Throttle Smoothing': '0.1'," +
                "'DBW Integral Clamp Low': '-20'" +
                "}}";
        }
                
        public bool WriteTuningValues(string script)
        {
            // A null or empty script writes nothing and returns false. Otherwise true is returned
            // once ExecuteScript returns, without inspecting any outcome, and _cal must already be
            // set.
            if (String.IsNullOrEmpty(script))
            {
                return false;
            }
            WizardScript.ExecuteScript(script, _cal);
            return true;
        }

        public void WriteBTOValues(bool en, int app, int rpm, int speed, int time)
        {
            // Assigns straight to the BTO options without stopping the model, unlike
            // WriteCalculatedValues; those options exist only after InitOptionsAndAddToCalibration
            // has run.
            _DBWBTOEnable.Value = en;
            _DBWBTOAPP.Value = app;
            _DBWBTORPM.Value = rpm;
            _DBWBTOSpeed.Value = speed;
            _DBWBTOTime.Value = time;
        }
    }
}
