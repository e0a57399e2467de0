/*
 * Declares a parameterless delegate that returns an ITextureManager when invoked.
 */
namespace HuntForTheOneRing.TitleScreen
{
    internal delegate Interfaces.ITextureManager TextureManagerGetter();
}
