using System.ComponentModel;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// One page of the chart wizards (FcWizard, FcSubWizard, FcSubWizard2): a panel holding the step's
    /// controls; the wizard brings the active one to the front and sets its buttons from StepType.
    /// </summary>
    public class FcWizardStep : CPanel
    {
        private WizardStepType _stepType = WizardStepType.Step;

        [DefaultValue(WizardStepType.Step)]
        public WizardStepType StepType
        {
            get { return _stepType; }
            set { _stepType = value; }
        }
    }
}
