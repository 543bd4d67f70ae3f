namespace Velneto.RISr2.DataWindow.FormDesigner.Utils.Logging.Login
{
}
