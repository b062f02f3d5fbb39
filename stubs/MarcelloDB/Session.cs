// Stand-in for MarcelloDB (not served): a small working object store. A session lives in a folder;
// each collection file is one JSON file there holding named collections of objects keyed by a key
// selector. Every change is written through to the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MarcelloDB.Collections;
using MarcelloDB.Platform;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MarcelloDB.Platform
{
    /// <summary>The storage a session writes its collection files to.</summary>
    public interface IPlatform
    {
        string ReadAllText(string path);
        void WriteAllText(string path, string contents);
    }
}

namespace MarcelloDB.netfx
{
    /// <summary>Plain file storage.</summary>
    public class Platform : IPlatform
    {
        public string ReadAllText(string path) => File.Exists(path) ? File.ReadAllText(path) : null;

        public void WriteAllText(string path, string contents)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, contents);
        }
    }
}

namespace MarcelloDB
{
    public class Session : IDisposable
    {
        private readonly IPlatform _platform;
        private readonly string _rootPath;
        private readonly Dictionary<string, CollectionFile> _files = new Dictionary<string, CollectionFile>();

        public Session(IPlatform platform, string rootPath)
        {
            _platform = platform ?? new netfx.Platform();
            _rootPath = rootPath;
        }

        public CollectionFile this[string fileName]
        {
            get
            {
                lock (_files)
                {
                    if (!_files.TryGetValue(fileName, out var file))
                        _files[fileName] = file = new CollectionFile(_platform, Path.Combine(_rootPath, fileName));
                    return file;
                }
            }
        }

        public void Dispose()
        {
        }
    }

    public class CollectionFile
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
        private readonly IPlatform _platform;
        private readonly string _path;
        private readonly JObject _content;

        internal CollectionFile(IPlatform platform, string path)
        {
            _platform = platform;
            _path = path;
            var text = platform.ReadAllText(path);
            _content = string.IsNullOrEmpty(text) ? new JObject() : JObject.Parse(text);
        }

        public Collection<T, TKey> Collection<T, TKey>(string name, Func<T, TKey> keySelector)
            => new Collection<T, TKey>(this, name, keySelector);

        internal List<T> Load<T>(string name)
        {
            lock (_content)
            {
                var items = _content[name] as JArray;
                if (items == null)
                    return new List<T>();
                return items.Select(i => JsonConvert.DeserializeObject<T>(i.ToString(), Settings)).ToList();
            }
        }

        internal void Save<T>(string name, IEnumerable<T> items)
        {
            lock (_content)
            {
                _content[name] = new JArray(items.Select(i => JToken.Parse(JsonConvert.SerializeObject(i, typeof(T), Settings))));
                _platform.WriteAllText(_path, _content.ToString());
            }
        }
    }
}

namespace MarcelloDB.Collections
{
    public class Collection<T, TKey>
    {
        private readonly CollectionFile _file;
        private readonly string _name;
        private readonly Func<T, TKey> _keySelector;

        internal Collection(CollectionFile file, string name, Func<T, TKey> keySelector)
        {
            _file = file;
            _name = name;
            _keySelector = keySelector;
        }

        public IEnumerable<T> All => _file.Load<T>(_name);

        public T Find(TKey key) => _file.Load<T>(_name).FirstOrDefault(i => Equals(_keySelector(i), key));

        /// <summary>Inserts the object, or replaces the one with the same key.</summary>
        public void Persist(T item)
        {
            var items = _file.Load<T>(_name);
            var key = _keySelector(item);
            var index = items.FindIndex(i => Equals(_keySelector(i), key));
            if (index >= 0)
                items[index] = item;
            else
                items.Add(item);
            _file.Save(_name, items);
        }

        public void Destroy(TKey key)
        {
            var items = _file.Load<T>(_name);
            if (items.RemoveAll(i => Equals(_keySelector(i), key)) > 0)
                _file.Save(_name, items);
        }
    }
}
