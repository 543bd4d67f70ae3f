namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// Marks a component of the RIS shell that the shell hosts and finds by this interface.
    /// </summary>
    public interface IComponents
    {
    }
}
