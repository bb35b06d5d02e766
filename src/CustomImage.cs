/*
 * Loads PNG images embedded in the assembly into Unity textures. Each image is looked up by its
 * name plus ".png", scoped to this class's namespace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace SquidBoom;

public static class CustomImage {

    public static bool HasEmbedded(string name) {
        return Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(CustomImage), name + ".png") != null;
    }

    public static Texture2D GetEmbeddedTexture(string name) {
        var myTexture = new Texture2D(64, 64);
        var myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(CustomImage), name + ".png");
        // A missing resource still yields the blank 64x64 texture rather than null, so callers
        // always receive a usable texture.
        if (myStream == null) { Console.WriteLine(name + " is null!"); return myTexture; }
        var buffer = new MemoryStream();
        myStream.CopyTo(buffer);
        try {
            myTexture.LoadImage(buffer.ToArray());
        }
        catch (Exception ex) {
            Console.WriteLine(ex);
        }
        return myTexture;
    }

}
