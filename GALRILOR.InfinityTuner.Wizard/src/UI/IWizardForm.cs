/*
 * Declares the contract a wizard window implements so the host can show, hide or raise it and pass
 * application events to it, plus the list of wizard form kinds. The Handle methods have the
 * EventHandler signature, so they can be subscribed to those events directly.
 */
using System;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public interface IWizardForm
    {
        bool BringToFrontIfVisible();

        bool ShowForm();
        void HideForm();

        // When the form is hiden, it rarely needs any notification.

        void HandleLiveDataRefreshed(object sender, EventArgs e);
        void HandleELModelDisonnected(object sender, EventArgs e);
        void HandleCalibrationLoaded(object sender, EventArgs e);
        void HandleDiagnosticsCalibrationLoaded(object sender, EventArgs e);
        void HandleUnitsChanged(object sender, EventArgs e);

        event EventHandler ShowFormFinished;
        event EventHandler HideFormFinished;
    }

    public enum WizardFormTypes
    {
        MainWizardForm,
        DatabaseEditorForm,
        DebugForm,
        DBWSetupForm,
        LogbookForm,
        SessionNotesForm,
        DiagnosticsForm,
        PinOutForm,
        UnitsPreferenceForm,
    }    
}
