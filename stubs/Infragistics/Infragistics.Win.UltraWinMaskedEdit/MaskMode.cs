// Part of the stand-in for the Infragistics WinForms controls: masked edit modes.
namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// Which characters of a masked value are kept: only the typed ones (Raw), or typed ones
    /// with the literals and prompts of the mask (IncludeBoth).
    /// </summary>
    public enum MaskMode
    {
        Raw,
        IncludeBoth
    }
}
