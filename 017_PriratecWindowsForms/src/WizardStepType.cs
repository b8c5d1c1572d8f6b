/*
 * Wizard stages Start, Step, Finish and Complete, numbered 0 to 3 in order.
 */
namespace Priratec.Windows.Forms
{
    public enum WizardStepType
    {
        Start,
        Step,
        Finish,
        Complete,
    }
}
