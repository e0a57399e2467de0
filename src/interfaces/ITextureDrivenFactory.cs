/*
 * Extends IDataDrivenFactory with texture IDs and a call that receives a map from ID to texture
 * manager.
 */
using System.Collections.Generic;

namespace HuntForTheOneRing.Interfaces
{
    interface ITextureDrivenFactory : IDataDrivenFactory
    {
        string[] TextureIDs { get; }

        void LinkTextures(IDictionary<string, ITextureManager> idTextureMappings); 
    }
}
