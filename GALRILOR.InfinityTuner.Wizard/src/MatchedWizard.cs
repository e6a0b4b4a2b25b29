/*
 * Links one wizard type to the wizard scripts in the database and keeps the name of the script
 * that currently matches the calibration's values. AssignWizardTypeToItsOptions tags the options
 * each script touches with this type, which lets the calibration know which wizards to rematch
 * when an option changes. ReMatch recomputes Name and Description. GetUserSelected runs a script
 * chosen by the user and then rematches.
 */
using GALRILOR.Database;

using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class MatchedWizard : PropertyChangedBase
    {
        private string _cachedName;
        private string _cachedDescription;

        public MatchedWizard(
            InfinityTunerWizardTypes wizardTypeInDB, IOptionsContainer cal)
        {
            CorrespondingWizardTypeInDB = wizardTypeInDB;
            ParentCalibration = cal;
        }

        public InfinityTunerWizardTypes CorrespondingWizardTypeInDB
        {
            get;
            private set;
        }

        public IOptionsContainer ParentCalibration
        {
            get;
            private set;
        }

        /// <summary>
        /// Setting it also raises NameAndDescription, so views bound to the combined text refresh.
        /// </summary>
        public string Name
        {
            get { return _cachedName; }
            private set
            {
                if (string.Equals(_cachedName, value))
                {
                    return;
                }

                _cachedName = value;

                InvokePropertyChanged("Name");
                InvokePropertyChanged("NameAndDescription");
            }
        }

        public string Description
        {
            get { return _cachedDescription; }
            private set
            {
                if (string.Equals(_cachedDescription, value))
                {
                    return;
                }

                _cachedDescription = value;

                InvokePropertyChanged("Description");
                InvokePropertyChanged("NameAndDescription");
            }
        }

        /// <summary>
        /// The combined text is always derived from Name and Description; the setter ignores
        /// assigned values.
        /// </summary>
        public string NameAndDescription
        {
            get { return string.Format("{0}\n\n{1}", Name, Description); }
            set { }
        }

        /// <summary>
        /// Uses the database's scripts when none are given. For every script of this wizard type,
        /// this wizard type is added to the WizardTypes of each option the script touches.
        /// </summary>
        public void AssignWizardTypeToItsOptions(IEnumerable<InfinityTunerWizardScript> itWizardScripts = null)
        {
            if (itWizardScripts == null)
            {
                itWizardScripts = GALRILORDatabases.InfinityTunerWizardScripts;
            }

            IEnumerable<ICalibrationOptionBase> collection;
            foreach (var wizardScript in itWizardScripts.Where(
                ws => ws.WizardType == CorrespondingWizardTypeInDB))
            {
                collection = WizardScript.CollectionOptionsForCalibration(
                    wizardScript.Scripts, ParentCalibration);
                foreach (var option in collection)
                {
                    option.WizardTypes.Add(wizardScript.WizardType);
                }
            }
        }

        /// <summary>
        /// Picks the first script of this type that matches the calibration. Name is empty when no
        /// script matches, is the script name on an exact match, and is prefixed with "* "
        /// otherwise. Description is then looked up by that Name.
        /// </summary>
        public void ReMatch(IEnumerable<InfinityTunerWizardScript> itWizardScripts = null)
        {
            if (itWizardScripts == null)
            {
                itWizardScripts = GALRILORDatabases.InfinityTunerWizardScripts;
            }

            bool isExactMatch = false;
            // isExactMatch is written by each MatchCalibration call, so after FirstOrDefault it
            // holds the result for the script that matched.
            var wizardScript = itWizardScripts.Where(ws => ws.WizardType == CorrespondingWizardTypeInDB)
                .FirstOrDefault(ws => WizardScript.MatchCalibration(ws.Scripts, ParentCalibration, out isExactMatch));
            Name = wizardScript == null ? string.Empty :
                (isExactMatch ? wizardScript.Name : "* " + wizardScript.Name);
            Description = GALRILORDatabases.GetWizardScriptDescription(Name, CorrespondingWizardTypeInDB);
        }

        /// <summary>
        /// Offers only scripts that can apply to this calibration. When the user cancels, nothing
        /// is run or rematched.
        /// </summary>
        public void GetUserSelected(object parentWindow)
        {
            Func<InfinityTunerWizardScript, bool> criteria = (wizardScript) =>
            {
                return WizardScript.CanApplyToCalibration(wizardScript.Scripts, ParentCalibration);
            };

            var selectedWizardScript = GALRILORDatabases.GetUserSelectedWizardScript(
                parentWindow, Name, CorrespondingWizardTypeInDB, criteria);
            if (selectedWizardScript != null)
            {
                WizardScript.ExecuteScript(selectedWizardScript.Scripts, ParentCalibration);
                ReMatch();
            }
        }
    }
}
