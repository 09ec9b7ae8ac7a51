// Stand-in for MonoGame's effect compiler (mgfxc), which needs Wine and Windows downloads on
// Linux. It packs a GLSL vertex and fragment shader pair into the .xnb that MonoGame's
// EffectReader reads (MGFX version 10, OpenGL profile): the effect parameters come from the
// shaders' uniform declarations (mat4, float, vec2-4, sampler2D, samplerCube), each stage's
// other uniforms go into one constant buffer of vec4 registers, the vertex attributes are
// matched to vertex usages by their names (Position0, Normal0, TextureCoordinate0, ...), and
// there is one technique with one pass.
// Use: EffektPacker Name.vert Name.frag Name.xnb
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace EffektPacker
{
    class Parameter
    {
        public string Name, Typ;
        public int Nummer;
    }

    class Stufe
    {
        public bool IstVertex;
        public string Quelltext;
        public List<(Parameter Wert, int Register)> Puffer = new List<(Parameter, int)>();
        public List<Parameter> Sampler = new List<Parameter>();
        public List<(string Name, int Verwendung, int Index)> Attribute = new List<(string, int, int)>();
        public int Register;
    }

    static class Program
    {
        // VertexElementUsage in MonoGame's order.
        static readonly string[] Verwendungen = { "Position", "Color", "TextureCoordinate", "Normal", "Binormal",
            "Tangent", "BlendIndices", "BlendWeight", "Depth", "Fog", "PointSize", "Sample", "TessellateFactor" };
        static readonly Regex Uniform = new Regex(@"^[ \t]*uniform[ \t]+(\w+)[ \t]+(\w+)[ \t]*;[ \t]*\r?\n?", RegexOptions.Multiline);
        static readonly Regex Attribut = new Regex(@"^[ \t]*attribute[ \t]+\w+[ \t]+(\w+)[ \t]*;", RegexOptions.Multiline);
        static readonly int MGFX = BitConverter.ToInt32(Encoding.ASCII.GetBytes("MGFX"), 0);

        static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("EffektPacker Name.vert Name.frag Name.xnb");
                return 1;
            }
            var Parameter = new List<Parameter>();
            Stufe[] Stufen = { Lies(File.ReadAllText(args[0]), true, Parameter), Lies(File.ReadAllText(args[1]), false, Parameter) };
            byte[] Effekt = Packe(Stufen, Parameter);
            var Datei = new MemoryStream();
            var w = new BinaryWriter(Datei);
            w.Write(Encoding.ASCII.GetBytes("XNBd"));
            w.Write((byte)5);
            w.Write((byte)0);
            w.Write(0);
            w.Write7BitEncodedInt(1);
            w.Write("Microsoft.Xna.Framework.Content.EffectReader, MonoGame.Framework");
            w.Write(0);
            w.Write7BitEncodedInt(0);
            w.Write7BitEncodedInt(1);
            w.Write(Effekt.Length);
            w.Write(Effekt);
            w.Seek(6, SeekOrigin.Begin);
            w.Write((int)Datei.Length);
            File.WriteAllBytes(args[2], Datei.ToArray());
            return 0;
        }

        /// <summary>Reads one stage's uniforms and attributes and rewrites its uniforms as registers.</summary>
        static Stufe Lies(string Text, bool IstVertex, List<Parameter> Parameter)
        {
            var s = new Stufe { IstVertex = IstVertex };
            string Puffer = (IstVertex ? "vs" : "ps") + "_uniforms_vec4";
            var Ersatz = new StringBuilder();
            foreach (Match m in Uniform.Matches(Text))
            {
                string Typ = m.Groups[1].Value, Name = m.Groups[2].Value;
                Parameter p = Parameter.FirstOrDefault(x => x.Name == Name);
                if (p == null)
                {
                    p = new Parameter { Name = Name, Typ = Typ, Nummer = Parameter.Count };
                    Parameter.Add(p);
                }
                else if (p.Typ != Typ)
                    throw new InvalidDataException(Name + " hat in den Stufen verschiedene Typen");
                if (Typ.StartsWith("sampler"))
                {
                    s.Sampler.Add(p);
                    continue;
                }
                if (Register(Typ) == 0) throw new InvalidDataException("Typ " + Typ + " wird nicht unterstützt");
                s.Puffer.Add((p, s.Register));
                string r = Puffer + "[" + s.Register + "]";
                if (Typ == "mat4")
                    Ersatz.Append("#define " + Name + " mat4(" + string.Join(", ", Enumerable.Range(s.Register, 4).Select(i => Puffer + "[" + i + "]")) + ")\n");
                else
                    Ersatz.Append("#define " + Name + " " + r + (Typ == "float" ? ".x" : Typ == "vec2" ? ".xy" : Typ == "vec3" ? ".xyz" : "") + "\n");
                s.Register += Register(Typ);
            }
            foreach (Match m in Attribut.Matches(Text))
            {
                Match t = Regex.Match(m.Groups[1].Value, @"^([A-Za-z]+?)(\d*)$");
                int Verwendung = Array.IndexOf(Verwendungen, t.Groups[1].Value);
                if (Verwendung < 0) throw new InvalidDataException("Attribut " + m.Groups[1].Value + " nennt keine Vertex-Verwendung");
                s.Attribute.Add((m.Groups[1].Value, Verwendung, t.Groups[2].Value == "" ? 0 : int.Parse(t.Groups[2].Value)));
            }
            // Only the register uniforms go: samplers stay GLSL uniforms of their own.
            Text = Uniform.Replace(Text, m => m.Groups[1].Value.StartsWith("sampler") ? m.Value : "");
            if (s.Register > 0) Ersatz.Insert(0, "uniform vec4 " + Puffer + "[" + s.Register + "];\n");
            Match Version = Regex.Match(Text, @"^[ \t]*#version.*\n", RegexOptions.Multiline);
            int Stelle = Version.Success ? Version.Index + Version.Length : 0;
            s.Quelltext = Text.Insert(Stelle, Ersatz.ToString());
            return s;
        }

        static int Register(string Typ)
        {
            return Typ == "mat4" ? 4 : Typ == "float" || Typ == "vec2" || Typ == "vec3" || Typ == "vec4" ? 1 : 0;
        }

        /// <summary>The MGFX bytes, in the order of MonoGame's Effect.ReadEffect.</summary>
        static byte[] Packe(Stufe[] Stufen, List<Parameter> Parameter)
        {
            var Daten = new MemoryStream();
            var w = new BinaryWriter(Daten);
            Stufe[] MitPuffer = Stufen.Where(s => s.Register > 0).ToArray();
            w.Write(MitPuffer.Length);
            foreach (Stufe s in MitPuffer)
            {
                w.Write((s.IstVertex ? "vs" : "ps") + "_uniforms_vec4");
                w.Write((short)(16 * s.Register));
                w.Write(s.Puffer.Count);
                foreach (var (Wert, Register) in s.Puffer)
                {
                    w.Write(Wert.Nummer);
                    w.Write((ushort)(16 * Register));
                }
            }
            w.Write(Stufen.Length);
            foreach (Stufe s in Stufen)
            {
                w.Write(s.IstVertex);
                byte[] Code = Encoding.ASCII.GetBytes(s.Quelltext);
                w.Write(Code.Length);
                w.Write(Code);
                w.Write((byte)s.Sampler.Count);
                for (int i = 0; i < s.Sampler.Count; i++)
                {
                    w.Write((byte)(s.Sampler[i].Typ == "samplerCube" ? 1 : 0));
                    w.Write((byte)i);
                    w.Write((byte)i);
                    w.Write(false);
                    w.Write(s.Sampler[i].Name);
                    w.Write((byte)s.Sampler[i].Nummer);
                }
                w.Write((byte)(s.Register > 0 ? 1 : 0));
                if (s.Register > 0) w.Write((byte)Array.IndexOf(MitPuffer, s));
                w.Write((byte)s.Attribute.Count);
                foreach (var (Name, Verwendung, Index) in s.Attribute)
                {
                    w.Write(Name);
                    w.Write((byte)Verwendung);
                    w.Write((byte)Index);
                    w.Write((short)0);
                }
            }
            w.Write(Parameter.Count);
            foreach (Parameter p in Parameter)
            {
                bool Sampler = p.Typ.StartsWith("sampler");
                int Spalten = p.Typ == "mat4" ? 4 : p.Typ == "float" ? 1 : Sampler ? 0 : p.Typ[3] - '0';
                int Zeilen = p.Typ == "mat4" ? 4 : Sampler ? 0 : 1;
                // EffectParameterClass: Scalar 0, Vector 1, Matrix 2, Object 3;
                // EffectParameterType: Single 3, Texture2D 7, TextureCube 9.
                w.Write((byte)(Sampler ? 3 : p.Typ == "mat4" ? 2 : p.Typ == "float" ? 0 : 1));
                w.Write((byte)(p.Typ == "samplerCube" ? 9 : Sampler ? 7 : 3));
                w.Write(p.Name);
                w.Write("");
                w.Write(0);
                w.Write((byte)Zeilen);
                w.Write((byte)Spalten);
                w.Write(0);
                w.Write(0);
                for (int i = 0; i < Zeilen * Spalten; i++) w.Write(0f);
            }
            w.Write(1);
            // Technique and pass names are fixed here, and every pass is written with no blend,
            // depth-stencil or rasterizer state, whereas mgfxc takes the names and any states a
            // pass sets from the effect file.
            w.Write("Technique1");
            w.Write(0);
            w.Write(1);
            w.Write("Pass1");
            w.Write(0);
            w.Write(0);
            w.Write(1);
            w.Write(false);
            w.Write(false);
            w.Write(false);
            w.Write(MGFX);
            byte[] Rumpf = Daten.ToArray();
            // Header: signature, version 10, profile 0 (OpenGL), and a key that tells effects apart.
            var Kopf = new BinaryWriter(new MemoryStream());
            Kopf.Write(MGFX);
            Kopf.Write((byte)10);
            Kopf.Write((byte)0);
            Kopf.Write(Rumpf.Aggregate(17, (h, b) => unchecked(h * 31 + b)));
            Kopf.Write(Rumpf);
            return ((MemoryStream)Kopf.BaseStream).ToArray();
        }
    }
}
