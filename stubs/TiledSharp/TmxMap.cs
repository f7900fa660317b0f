// Stand-in for TiledSharp: not TiledSharp itself, a small TMX reader written from Saneedling's calls.
// It reads a Tiled map's size and its tile layers, whose data must be base64 with zlib compression.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml.Linq;

namespace TiledSharp
{
    public class TmxMap
    {
        public int Width;
        public int Height;
        public List<TmxLayer> Layers = new List<TmxLayer>();

        public TmxMap(string path)
        {
            XElement map = XDocument.Load(Path.Combine(AppContext.BaseDirectory, path)).Root;
            this.Width = (int)map.Attribute("width");
            this.Height = (int)map.Attribute("height");
            foreach (XElement layer in map.Elements("layer"))
                this.Layers.Add(new TmxLayer(layer));
        }
    }

    public class TmxLayer
    {
        public string Name;
        public List<TmxLayerTile> Tiles = new List<TmxLayerTile>();

        internal TmxLayer(XElement layer)
        {
            this.Name = (string)layer.Attribute("name");
            XElement data = layer.Element("data");
            if ((string)data.Attribute("encoding") != "base64" || (string)data.Attribute("compression") != "zlib")
                throw new NotSupportedException($"layer {this.Name}: only base64 zlib layer data is read");
            MemoryStream packed = new MemoryStream(Convert.FromBase64String(data.Value.Trim()));
            using BinaryReader reader = new BinaryReader(new ZLibStream(packed, CompressionMode.Decompress));
            int count = (int)layer.Attribute("width") * (int)layer.Attribute("height");
            for (int i = 0; i < count; i++)
                this.Tiles.Add(new TmxLayerTile(reader.ReadUInt32()));
        }
    }

    public class TmxLayerTile
    {
        public int Gid;

        // The top three bits of a stored tile are Tiled's flip flags, not part of its Gid.
        internal TmxLayerTile(uint stored)
        {
            this.Gid = (int)(stored & 0x1FFFFFFF);
        }
    }
}
