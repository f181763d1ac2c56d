// Stand-in for the Unity engine, not the engine itself. It holds only what the game's own code
// calls: a screen that takes the 2D requests the game flushes and prints each as one line on
// standard output, and image loading that reads a PNG's width and height from its header.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>One 2D draw request as the game queues it.</summary>
    public class ScreenRequest
    {
        public string kind, text;
        public int x, y, w, h, color, sub_color, alpha, num;
        // The layer it was drawn in: zoom, origin x, origin y, width, height.
        public float[] layer;
    }

    public static class Screen2D
    {
        public static void draw(List<ScreenRequest> reqs)
        {
            foreach (ScreenRequest req in reqs) {
                Console.WriteLine("{0} x={1} y={2} w={3} h={4} color={5:x6} sub={6:x6} alpha={7} n={8}{9} layer={10},{11} {12}x{13} zoom={14}",
                    req.kind, req.x, req.y, req.w, req.h, req.color, req.sub_color, req.alpha, req.num,
                    (req.text == null) ? "" : " \"" + req.text + "\"",
                    req.layer[1], req.layer[2], req.layer[3], req.layer[4], req.layer[0]);
            }
        }
    }

    public class PngImage
    {
        public int width, height;

        /// <summary>Reads Resources/NAME/FILE.png beside the program; null when it is missing.</summary>
        public static PngImage load(string name, int file)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", name, file + ".png");
            if (!File.Exists(path)) {
                Console.WriteLine("load {0}/{1}.png missing", name, file);
                return null;
            }
            byte[] head = new byte[24];
            using (FileStream fs = File.OpenRead(path)) {
                fs.ReadExactly(head, 0, head.Length);
            }
            // The 8-byte signature, then the IHDR chunk's length and type, then width and height.
            PngImage img = new PngImage();
            img.width = BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16));
            img.height = BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(20));
            Console.WriteLine("load {0}/{1}.png {2}x{3}", name, file, img.width, img.height);
            return img;
        }
    }
}
