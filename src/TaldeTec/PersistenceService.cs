/*
 * Saves and loads one JSON file per type in a UserData folder under
 * Application.persistentDataPath, named after the type's short name, and keeps an in-memory cache
 * keyed by that name. Save writes the file and caches the object. Load returns the cached object
 * when there is one, otherwise it reads and deserializes the file, returning a new T when the file
 * is missing or empty.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Networking;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using System.IO;
using Newtonsoft.Json;
using System.Collections.Generic;
namespace TaldeTec
{
    public class PersistenceService : uFrame.Kernel.SystemService
    {
        
        private readonly Dictionary<string, object> cache = new Dictionary<string, object>();
        
        private readonly string persistencePath = System.IO.Path.Combine(Application.persistentDataPath, "UserData");
        
        public override void Setup()
        {
            base.Setup();
            // Creates the folder that Save writes into; an existing folder is left as it is.
            System.IO.Directory.CreateDirectory(this.persistencePath);
        }
        
        public void Save<T>(T data)
            where T : new()
        {
            string jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(data);
            System.IO.File.WriteAllText(string.Format("{0}/{1}.{2}", this.persistencePath, typeof(T).Name, "json"), jsonStr);
            var typestr = typeof(T).Name;
            // Types with the same short name share one file and one cache entry.
            this.cache[typestr] = data;
        }
        
        public T Load<T>()
            where T : new()
        {
            var typestr = typeof(T).Name;
            if (this.cache.ContainsKey(typestr))
            {
                // Returns the very instance that was saved, so changes made to it show up in later
                // loads even without a new Save.
                return ((T)(this.cache[typestr]));
            }
            string configFilePath = string.Format("{0}/{1}.{2}", this.persistencePath, typeof(T).Name, "json");
            if ((System.IO.File.Exists(configFilePath) == false))
            {
                return new T();
            }
            string jsonStr = System.IO.File.ReadAllText(configFilePath);
            if (string.IsNullOrEmpty(jsonStr))
            {
                return new T();
            }
            // The deserialized value is not cached, so each Load reads the file again until a Save
            // fills the cache.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(jsonStr);
        }
    }
}
