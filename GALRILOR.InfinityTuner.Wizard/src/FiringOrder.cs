using GALRILOR.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using GALRILOR.Database;
using Utilities = GALRILOR.InfinityTuner.Wizard.Utility;

namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Spark firing order option. Degrees holds one spark angle per cylinder, indexed by cylinder
    /// number minus one, and is what is written to the model.
    /// </summary>
    public class FiringOrder : CalibrationOptionBase<string>
    {
        #region static
        public const string NAME = "Firing Order";
        private static object _galrilorDatabaseLock = new object();

        /// <summary>
        /// The Viper and RZR tables are chosen by name, not derived from the order string. The two
        /// Mazda rotary tables serve both ignition modes.
        /// </summary>
        private static readonly float[] VIPER_SPARK_DEGREE_WASTED_SPARK = new float[] { 0, 54, 144, 198, 288, 342, 432, 486, 576, 630 };
        private static readonly float[] VIPER_SPARK_DEGREE_SEQUENTIAL = new float[] { 0, 630, 288, 198, 432, 342, 576, 486, 144, 54 };
        private static readonly float[] RZR_SPARK_DEGREE_WASTED_SPARK = new float[] { 0, 180 };
        private static readonly float[] RZR_SPARK_DEGREE_SEQUENTIAL = new float[] { 0, 180 };
        private static readonly float[] RZR_XP_SPARK_DEGREE_WASTED_SPARK = new float[] { 0, 90 };
        private static readonly float[] RZR_XP_SPARK_DEGREE_SEQUENTIAL = new float[] { 0, 90 };
        private static readonly float[] MAZDA_ROTARY_1_2_SPARK_DEGREE = new float[] { 0, 180,   0,   0, 180,   0 };
        private static readonly float[] MAZDA_ROTARY_1_2_3_SPARK_DEGREE = new float[] { 0, 120, 240,   0, 120, 240 };
        #endregion
        public const string PropertyName_CanCustomizeFiringDegrees = "CanCustomizeFiringDegrees";
        public const string PropertyName_Degrees = "Degrees";

        private float[] _degrees;
        private bool _canCustomizeFiringDegrees;

        public FiringOrder(IOptionsContainer cal)
            : base(cal, NAME, CalcPossibleValue(1, false).First(), CalcPossibleValue(1, false).Last(), new[] { SetupWizardTypes.Basic }, new[] { ELItemNames.Engine_Description },
                ValueStringConverters.StringParser)
        {
            ValueStringSelections = CalcPossibleValue(1, false);
        }

        /// <summary>
        /// Fails if the model has fewer entries than cylinders, or any nonzero entry past the
        /// cylinder count.
        /// </summary>
        protected override bool ReadFromModelCore(ref string readin)
        {
            float[] firingOrder = null;
            if (!ELGenericItem.GetArray(new Tuple<string, ELStructFieldNames>(UsedELItemNames.First(), ELStructFieldNames.spark_base_timings), ref firingOrder))
                return false;
            if (firingOrder == null)
                return false;
            var cylCount = ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).Value;
            if (cylCount > firingOrder.Length)
                return false;
            if (cylCount < firingOrder.Length)
            {
                for (int i = cylCount; i < firingOrder.Length; i++)
                {
                    if (firingOrder[i] != 0)
                        return false;
                }
            }
            if (ParentCalibration.GetOptionAs<IgnitionType>(IgnitionType.NAME).Value == IgnitionTypes.WastedSpark)
            {
                foreach (var fo in ValueStringSelections)
                {
                    var dg = FiringOrder.CalcDegrees(fo, this.ParentCalibration);
                    if (FiringOrder.ContentMatch(dg, firingOrder))
                    {
                        this.CanCustomizeFiringDegrees = false;
                        this.SetDegrees(dg, false);
                        readin = fo;
                        return true;
                    }
                }
            }
            else
            {
                foreach (var fo in ValueStringSelections)
                {
                    // A customizable order is accepted with the stored angles as they are. Since
                    // it is checked before matching, the first customizable selection wins even
                    // when a later one would match exactly.
                    if(FiringOrder.CheckCanCustomizeFiringDegrees(fo, this.ParentCalibration))
                    {
                        this.CanCustomizeFiringDegrees = true;
                        var subArray = FiringOrder.GetSubArray(firingOrder, cylCount);
                        this.SetDegrees(subArray, false);
                        readin = fo;
                        return true;
                    }
                    var dg = FiringOrder.CalcDegrees(fo, this.ParentCalibration);
                    if(FiringOrder.ContentMatch(dg, firingOrder))
                    {
                        this.CanCustomizeFiringDegrees = false;
                        this.SetDegrees(dg, false);
                        readin = fo;
                        return true;
                    }
                }
            }
            this.SetValue(ValueStringSelections.First(), false);
            return false;
        }
        #region properties


        public float[] Degrees
        {
            get
            {
                return _degrees;
            }
            set
            {
                SetDegrees(value, true);
            }
        }

        public bool CanCustomizeFiringDegrees
        {
            get { return this._canCustomizeFiringDegrees; }
            private set
            {
                if (this.CanCustomizeFiringDegrees == value) return;
                this._canCustomizeFiringDegrees = value;
                this.InvokePropertyChanged(PropertyName_CanCustomizeFiringDegrees);
            }
        }

        #endregion
        #region methods
        public override int CheckValueInRange(string testValue, out string nearestValue)
        {
            if (!ValueStringSelections.Contains(testValue))
            {
                nearestValue = ValueStringSelections.First();
                return -1;
            }
            nearestValue = testValue;
            return 0;
        }

        /// <summary>
        /// The customize flag is updated before the degrees, so listeners see the right editability
        /// when Degrees changes.
        /// </summary>
        protected override void OnAfterChangingValue()
        {
            this.CanCustomizeFiringDegrees = CheckCanCustomizeFiringDegrees(Value, ParentCalibration);
            var newFiringOrder = CalcDegrees(this.Value, ParentCalibration);
            //for custom comparing key points
            if (FiringOrder.IsFiringOrderCustom(this.Value) && this.Degrees != null && this.Degrees.Length == newFiringOrder.Length)
                return;
            SetDegrees(newFiringOrder, false);
        }

        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetArray(new Tuple<string, ELStructFieldNames>(UsedELItemNames.First(), ELStructFieldNames.spark_base_timings), Degrees);
        }

        public override void RegisterDependencyEvents()
        {
            base.RegisterDependencyEvents();
            this.ParentCalibration.GetOptionAs<EngineCycleType>(EngineCycleType.NAME).PropertyChanged +=
                (o, e) =>
                {
                    if (string.Equals(e.PropertyName, "Value"))
                    {
                        // Writes to the model only when the change did not come from a model read,
                        // which avoids writing back what was just loaded.
                        var rpm = !(this.IsReadingFromModel);
                        SetDegrees(CalcDegrees(this.Value, ParentCalibration), rpm);
                    }
                };
            this.ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).PropertyChanged +=
                (o, e) =>
                {
                    if (string.Equals(e.PropertyName, "Value"))
                    {
                        this.ValueStringSelections = this.CalcPossibleValue();
                        if (this.IsValueValid(this.Value))
                        {
                            var rpm = !(this.IsReadingFromModel);
                            SetDegrees(CalcDegrees(this.Value, ParentCalibration), rpm);
                        }
                        else
                        {
                            var raisePropertyChanged = !(this.IsReadingFromModel);
                            this.SetValue(ValueStringSelections.First(), raisePropertyChanged);
                            this.InvokePropertyChanged(PropertyName_ValueStringSelections);
                        }
                    }
                };
            this.ParentCalibration.GetOptionAs<IgnitionType>(IgnitionType.NAME).PropertyChanged += (o, e) =>
            {
                if (string.Equals(e.PropertyName, PropertyName.Value))
                {
                    this.ValueStringSelections = this.CalcPossibleValue();
                    if (this.IsValueValid(this.Value))
                    {
                        var raisePropertyChanged = !(this.IsReadingFromModel);
                        SetDegrees(CalcDegrees(this.Value, ParentCalibration), raisePropertyChanged);
                    }
                    else
                    {
                        var raisePropertyChanged = !(this.IsReadingFromModel);
                        this.SetValue(ValueStringSelections.First(), raisePropertyChanged);
                        this.InvokePropertyChanged(PropertyName_ValueStringSelections);
                    }
                }
            };
        }

        public bool IsViper
        {
            get
            {
                return IsFiringOrderViper(Value);
            }
        }

        public bool IsRZR
        {
            get { return IsFiringOderRZR(Value); }
        }

        public bool IsRZRXP
        {
            get { return IsFiringOrderRZRXP(Value); }
        }

        public static bool IsFiringOrderViper(string firingOrder)
        {
            return !String.IsNullOrEmpty(firingOrder) && (firingOrder.Contains("Viper") || firingOrder.Contains("viper"));
        }

        public static bool IsFiringOderRZR(string firingOrder)
        {
            return !String.IsNullOrEmpty(firingOrder) && (firingOrder.Contains("RZR Factory Non-Turbo") || firingOrder.Contains("rzr factory non-turbo"));
        }

        public static bool IsFiringOrderRZRXP(string firingOrder)
        {
            return !String.IsNullOrEmpty(firingOrder) && (firingOrder.Contains("RZR Factory Turbo") || firingOrder.Contains("rzr factory turbo"));
        }

        public static bool IsFiringOder12MazdaRotary(string firingOrder)
        {
            return !String.IsNullOrEmpty(firingOrder) && (firingOrder.Contains("1-2 Mazda Rotary") || firingOrder.Contains("1-2 mazda rotary"));
        }

        public static bool IsFiringOder123MazdaRotary(string firingOrder)
        {
            return !String.IsNullOrEmpty(firingOrder) && (firingOrder.Contains("1-2-3 Mazda Rotary") || firingOrder.Contains("1-2-3 mazda rotary"));
        }

        public static bool IsFiringOrderCustom(string firingOrder)
        {
            return !string.IsNullOrEmpty(firingOrder) && string.Equals(firingOrder, "custom");
        }

        /// <summary>
        /// Falls back to the multiple-spark list when wasted spark is chosen but the cylinder count
        /// does not allow it, so CalcFiringOrderStringWastedSparkOn never gets an invalid count.
        /// </summary>
        private List<string> CalcPossibleValue()
        {
            var cylCount = this.ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).Value;
            var ignType = this.ParentCalibration.GetOptionAs<IgnitionType>(IgnitionType.NAME);
            var wastedSparkOn = ignType.Value == IgnitionTypes.WastedSpark;
            var canUseWastedSpark = ignType.CanUseWastedSpark(cylCount);
            if (wastedSparkOn && !canUseWastedSpark)
                wastedSparkOn = false;
            return CalcPossibleValue(cylCount, wastedSparkOn);
        }

        public static List<string> CalcPossibleValue(byte cylinderCount, bool wastedSparkOn)
        {
            if (wastedSparkOn)//Wasted
                return CalcFiringOrderStringWastedSparkOn(cylinderCount);
            else//multiple
            {
                // The model ID read and the database query run under one static lock shared by
                // every instance.
                lock (_galrilorDatabaseLock)
                {
                    Tuple<string, string, string, string> mid = Tuple.Create(string.Empty, string.Empty, string.Empty, string.Empty);
                    ELModelID.GetAllStrings(ELStructName.Model_ID, ref mid);
                    string modelID = null;
                    modelID = mid.Item2;
                    var possibleStrs = new List<string>();
                    possibleStrs = GALRILORDatabases.GetFiringOrderStrings(cylinderCount)
                        .OrderBy(s => s).ToList();
                    // The RZR non-turbo order is removed for model IDs containing "3822". ToList
                    // iterates over a copy, so Remove inside the loop is allowed.
                    if(modelID.Contains("3822"))
                    {
                        foreach (var p in possibleStrs.ToList())
                        {
                            if (p.Contains("RZR Factory Non-Turbo"))
                                possibleStrs.Remove(p);
                        }
                    }
                    return possibleStrs;
                }
            }
        }

        /// <summary>
        /// Builds the single paired-coil order string. For 6 cylinders it gives
        /// "1A-2A-3A-1B-2B-3B"; for 10 it also adds the Viper Odd Fire entry. Odd or fewer than 2
        /// cylinders throw.
        /// </summary>
        private static List<string> CalcFiringOrderStringWastedSparkOn(byte cylinderCount)
        {
            if (cylinderCount < 2 || cylinderCount % 2 != 0)
                throw new ArgumentException("cylinder count is invalid");
            var coil = cylinderCount / 2;
            var strs = new List<string>();
            for (int i = 1; i <= coil; i++)
                strs.Add(string.Format("{0}A", i));
            for (int i = 1; i <= coil; i++)
                strs.Add(string.Format("{0}B", i));
            var retVal = new List<string>{string.Join("-", strs)}; 
            if(cylinderCount == 10)
                retVal.Add("1A-2A-3A-4A-5A-1B-2B-3B-4B-5B Viper Odd Fire");
            return retVal;
        }

        private static bool CheckCanCustomizeFiringDegrees(string firingOrder, IOptionsContainer cal)
        {
            var cylCount = cal.GetOptionAs<CylinderCount>(CylinderCount.NAME).Value;
            return GALRILORDatabases.CanCustomizeFiringOrder(cylCount, firingOrder);
        }
        //ignoreWastedSpark since firing order value always return non waste-spark one
        public static float[] CalcDegrees(string firingOrder, IOptionsContainer cal, bool ignoreWastedSpark = false)
        {
            if (cal == null)
                throw new ArgumentNullException("calibration cannot be null");
            var wastedSparkOn = cal.GetOptionAs<IgnitionType>(IgnitionType.NAME).Value == IgnitionTypes.WastedSpark;
            if (IsFiringOrderViper(firingOrder))
            {
                if(!wastedSparkOn)
                    return VIPER_SPARK_DEGREE_SEQUENTIAL;
                else
                    return VIPER_SPARK_DEGREE_WASTED_SPARK;
            }
            if(IsFiringOderRZR(firingOrder))
            {
                if (!wastedSparkOn)
                    return RZR_SPARK_DEGREE_SEQUENTIAL;
                else
                    return RZR_SPARK_DEGREE_WASTED_SPARK;
            }
            if (IsFiringOrderRZRXP(firingOrder))
            {
                if (!wastedSparkOn)
                    return RZR_XP_SPARK_DEGREE_SEQUENTIAL;
                else
                    return RZR_XP_SPARK_DEGREE_WASTED_SPARK;
            }
            if(IsFiringOder12MazdaRotary(firingOrder))
                return MAZDA_ROTARY_1_2_SPARK_DEGREE;
            if (IsFiringOder123MazdaRotary(firingOrder))
                return MAZDA_ROTARY_1_2_3_SPARK_DEGREE;
            var ecType = cal.GetOptionAs<EngineCycleType>(EngineCycleType.NAME).Value;
            var cylCount = cal.GetOptionAs<CylinderCount>(CylinderCount.NAME).Value;
            var usingWastedSpark = wastedSparkOn && !ignoreWastedSpark;
            return CalcDegreesCore(firingOrder, ecType, cylCount, usingWastedSpark);
        }

        /// <summary>
        /// Spaces sparks evenly over one cycle and gives each cylinder the slot where it appears. A
        /// four-stroke 1-3-4-2 has a 180-degree interval and gives [0,540,180,360].
        /// </summary>
        private static float[] CalcDegreesCore(string firingOrder, EngineCycleTypes engineCycleType, byte cylinderCount, bool usingWastedSpark) 
        {
            int eventsPerRevolution;
            switch (engineCycleType)
            {
                case EngineCycleTypes.TwoStroke:
                    eventsPerRevolution = 360;
                    break;
                case EngineCycleTypes.FourStroke:
                    eventsPerRevolution = 720;
                    break;
                default:
                    throw new NotImplementedException(engineCycleType.ToString());
            }
            // Integer division: counts that do not divide 360 or 720 lose the remainder, e.g.
            // 720/7 gives 102.
            var intervalDegree = eventsPerRevolution / cylinderCount;
            var count = cylinderCount;
            var interval = intervalDegree;
            var sparkNumberArray = new string[count];
            // Wasted spark and custom use a 1..n order. The A/B string is not parsed, and it would
            // fail int.Parse.
            if (usingWastedSpark || IsFiringOrderCustom(firingOrder))
            {
                //for wasted spark, ignore coil
                for (int i = 0; i < count; i++)
                    sparkNumberArray[i] = (i + 1).ToString();
            }
            //for multiple spark
            else
            {
                //remove remark "Viper One Bank Odd Fire", typically appears in firing order 1-2-3-4-5-6-7-8-9-10 Viper One Bank Odd Fire.
                var spaceChar = firingOrder.IndexOf(' ');
                // Everything after the first space is dropped, so the name suffix does not join
                // the last cylinder number.
                if (spaceChar != -1)
                    firingOrder = firingOrder.Remove(spaceChar);
                sparkNumberArray = firingOrder.Split('-');
                if (sparkNumberArray.Length != count)
                    throw new InvalidOperationException(string.Format("invalid firing order: cylinder count {0}, firing order length: {1}", count, sparkNumberArray.Length));
            }
            float[] degrees = new float[count];
            for (int index = 0; index < count; index++)
            {
                degrees[index] = (float)index * interval;
            }
            var results = new float[count];
            for (int index = 0; index < count; index++)
            {
                // A number outside 1..n raises IndexOutOfRangeException, and a non-number raises
                // FormatException.
                var order = int.Parse(sparkNumberArray[index]);
                results[order - 1] = degrees[index];
            }
            return results;
        }

        private static float[] GetSubArray(float[] parent, int length)
        {
            var child = new float[length];
            for (int i = 0; i < length; i++)
                child[i] = parent[i];
            return child;
        }

        /// <summary>
        /// Compares only the first a.Length entries, so b may be longer, as with model arrays
        /// padded past the cylinder count. A shorter b throws.
        /// </summary>
        public static bool ContentMatch(float[] a, float[] b)
        {
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Skips arrays whose length is not the cylinder count, and values equal within Resolution,
        /// so unchanged data causes no event or save. The array is copied so callers cannot change
        /// the stored degrees.
        /// </summary>
        private void SetDegrees(float[] value, bool saveToModel)
        {
            var cyl = this.ParentCalibration.GetOptionAs<CylinderCount>(CylinderCount.NAME).Value;
            if (value == null || value.Length != cyl)
                return;
            if (this._degrees != null && Utilities.IsContentEqual(value, this._degrees, Resolution))
                return;
            this._degrees = new float[value.Length];
            Array.Copy(value, this._degrees, value.Length);
            this.InvokePropertyChanged(PropertyName_Degrees);
            if (saveToModel)
            {
                // When changing the value needs a restart, the save is deferred and flagged as
                // pending.
                if (this.SetValueRequireRestartModel)
                {
                    this.SaveToModelWithRestartPending = true;
                }
                else
                {
                    this.SaveToModel();
                }
            }
        }
        #endregion
    }
}
