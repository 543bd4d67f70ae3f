namespace Velneto.RISr2.Lib
{
    /// <summary>
    /// A class a <see cref="BaseFactory"/> can build: it names the identifier it is built for.
    /// </summary>
    public interface IFactorable
    {
        /// <summary>
        /// The identifier the factory builds this class for.
        /// </summary>
        string getFactoryIdentifier();
    }
}
