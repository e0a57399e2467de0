/*
 * Factory that also needs audio: it lists the audio IDs it uses and receives dictionaries that map
 * those IDs to loaded sound effects and songs.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace HuntForTheOneRing.Interfaces
{
    interface IAudioDrivenFactory: IDataDrivenFactory
    {
        String[] AudioIDs { get; }
        void LinkSoundEffects(IDictionary<String, SoundEffect> soundEffectMappings);
        void LinkSongs(IDictionary<String, Song> songMappings);
    }
}
