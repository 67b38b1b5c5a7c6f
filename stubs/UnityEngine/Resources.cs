// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine.Audio;

namespace UnityEngine
{
    /// <summary>
    /// Loads assets from the Resources folder copied next to the build output
    /// (AppContext.BaseDirectory/Resources). A path has no extension; the file's extension
    /// decides what it loads as: .png a Texture2D or Sprite (size from the PNG header), .mat a
    /// Material, .prefab a prefab GameObject (an asset, not in the scene), .wav/.ogg/.mp3 an
    /// AudioClip, .mixer an AudioMixer, .txt/.json/.bytes/.csv/.xml a TextAsset. A missing file
    /// gives null. Loading the same asset again gives the same object.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        private static readonly string[] textureExtensions = { ".png" };
        private static readonly string[] audioExtensions = { ".wav", ".ogg", ".mp3" };
        private static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".csv", ".xml" };

        public static string rootFolder => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            string folder = Path.Combine(rootFolder, Path.GetDirectoryName(path) ?? "");
            string baseName = Path.GetFileName(path);
            if (!Directory.Exists(folder))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(folder))
            {
                if (!string.Equals(Path.GetFileNameWithoutExtension(file), baseName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                Type assetType = AssetTypeFor(Path.GetExtension(file).ToLowerInvariant(), systemTypeInstance);
                if (assetType != null)
                {
                    return LoadFile(file, assetType);
                }
            }
            return null;
        }

        /// <summary>The type a file of that extension loads as when <paramref name="wanted"/> is asked for; null if it cannot.</summary>
        private static Type AssetTypeFor(string extension, Type wanted)
        {
            Type[] candidates;
            if (Array.IndexOf(textureExtensions, extension) >= 0)
            {
                candidates = new[] { typeof(Texture2D), typeof(Sprite) };
            }
            else if (extension == ".mat")
            {
                candidates = new[] { typeof(Material) };
            }
            else if (extension == ".prefab")
            {
                candidates = new[] { typeof(GameObject) };
            }
            else if (Array.IndexOf(audioExtensions, extension) >= 0)
            {
                candidates = new[] { typeof(AudioClip) };
            }
            else if (extension == ".mixer")
            {
                candidates = new[] { typeof(AudioMixer) };
            }
            else if (Array.IndexOf(textExtensions, extension) >= 0)
            {
                candidates = new[] { typeof(TextAsset) };
            }
            else
            {
                return null;
            }
            foreach (Type candidate in candidates)
            {
                if (wanted.IsAssignableFrom(candidate))
                {
                    return candidate;
                }
            }
            return null;
        }

        private static Object LoadFile(string file, Type assetType)
        {
            string key = assetType.Name + ":" + file;
            Object asset;
            if (loaded.TryGetValue(key, out asset) && asset != null)
            {
                return asset;
            }
            string name = Path.GetFileNameWithoutExtension(file);
            if (assetType == typeof(Texture2D))
            {
                asset = LoadTexture(file);
            }
            else if (assetType == typeof(Sprite))
            {
                Texture2D texture = (Texture2D)LoadFile(file, typeof(Texture2D));
                asset = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }
            else if (assetType == typeof(Material))
            {
                asset = LoadMaterial(file);
            }
            else if (assetType == typeof(GameObject))
            {
                asset = GameObject.CreateAsset(name);
            }
            else if (assetType == typeof(AudioClip))
            {
                asset = LoadAudioClip(name);
            }
            else if (assetType == typeof(AudioMixer))
            {
                asset = LoadMixer(file);
            }
            else
            {
                asset = new TextAsset(File.ReadAllBytes(file));
            }
            asset.name = name;
            loaded[key] = asset;
            return asset;
        }

        /// <summary>Width and height are the big-endian numbers at bytes 16 and 20 of a PNG (the IHDR chunk).</summary>
        private static Texture2D LoadTexture(string file)
        {
            byte[] header = new byte[24];
            int read;
            using (FileStream stream = File.OpenRead(file))
            {
                read = stream.Read(header, 0, header.Length);
            }
            if (read < 24)
            {
                return new Texture2D(0, 0);
            }
            return new Texture2D(ReadBigEndian(header, 16), ReadBigEndian(header, 20));
        }

        private static int ReadBigEndian(byte[] bytes, int offset)
        {
            return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
        }

        /// <summary>A .mat file is Unity YAML; the main colour is its "_Color" entry when present.</summary>
        private static Material LoadMaterial(string file)
        {
            Material material = new Material((Shader)null);
            Match match = Regex.Match(File.ReadAllText(file),
                @"-\s*_Color:\s*\{\s*r:\s*([-\d.eE+]+),\s*g:\s*([-\d.eE+]+),\s*b:\s*([-\d.eE+]+),\s*a:\s*([-\d.eE+]+)\s*\}");
            if (match.Success)
            {
                material.color = new Color(ParseFloat(match.Groups[1].Value), ParseFloat(match.Groups[2].Value),
                    ParseFloat(match.Groups[3].Value), ParseFloat(match.Groups[4].Value));
            }
            return material;
        }

        private static float ParseFloat(string text) => float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);

        /// <summary>A .mixer file is Unity YAML; each AudioMixerGroupController block names a group.</summary>
        private static AudioMixer LoadMixer(string file)
        {
            AudioMixer mixer = new AudioMixer();
            foreach (string block in File.ReadAllText(file).Split("--- !u!"))
            {
                if (!block.Contains("AudioMixerGroupController:"))
                {
                    continue;
                }
                Match match = Regex.Match(block, @"m_Name:\s*(.*)");
                if (match.Success)
                {
                    mixer.AddGroup(match.Groups[1].Value.Trim());
                }
            }
            return mixer;
        }

        /// <summary>A clip named after the file; nothing is read from it.</summary>
        private static AudioClip LoadAudioClip(string name)
        {
            return AudioClip.Create(name, 0, 0, 0, false);
        }
    }
}
