// Stand-in for the AsyncTextureImport library's TextureImporter: decodes at once (PNG/JPG through the engine stand-in's LoadImage) and reports itself done.
using System;
using UnityEngine;
using UnityEngine.Experimental.Rendering;

namespace AsyncTextureImport
{
    public class TextureImporter : IDisposable
    {
        public enum State
        {
            Initial,
            Scheduled,
            Loading,
            Done
        }

        public State state = State.Initial;
        public bool isDone;
        public Texture2D texture;

        public TextureImporter(byte[] data, GraphicsFormat format, TextureCreationFlags flags)
        {
            texture = new Texture2D(2, 2);
            texture.LoadImage(data);
            state = State.Done;
            isDone = true;
        }

        public TextureImporter(Sprite sprite, GraphicsFormat format, TextureCreationFlags flags)
        {
            texture = sprite.texture;
            state = State.Done;
            isDone = true;
        }

        public void Dispose()
        {
        }
    }
}
