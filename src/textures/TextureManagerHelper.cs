namespace HuntForTheOneRing.TextureManagement
{
    // ReSharper disable once UnusedType.Global
    internal static class TextureManagerHelper
    {
        /// <summary>
        /// Sentinel id text, a literal word, not a C# null reference.
        /// </summary>
        internal const string NULL_TEXTURE = "null";
    }
}
