// Stand-in for the XNA content pipeline (Microsoft.Xna.Framework.Content). The game's content
// (curves, images, fonts) is not in the source: a curve loads as a blank curve with no keys, and
// the same name gives the same instance, as the real cache does.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentManager
    {
        private readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        public T Load<T>(string assetName) where T : class, new()
        {
            object asset;
            if (!loaded.TryGetValue(assetName, out asset))
            {
                asset = new T();
                loaded[assetName] = asset;
            }
            return (T)asset;
        }
    }
}
