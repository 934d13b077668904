/*
 * Wizard buttons as distinct bit values, so several can be OR-combined.
 */
namespace CommLib.Dialogs
{
	public enum WizardButton
	{
		Back = 0x01,
		Next = 0x02,
		Finish = 0x04,
        DisabledFinish = 0x08
	}
}
