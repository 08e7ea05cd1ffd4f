/*
 * Parses a XAML string with XamlReader.Load and returns the root object as T. In release builds
 * the result is null when the root is not a T.
 */
namespace MiroVex.UI.Layouts {
    using System;
    using System.Windows.Markup;
    using System.Diagnostics;


    public class XamlLoader<T> where T : class {
        public static T Create(string s) {
            return Create(s, false);
        }

        public static T Create(string s, bool createNamescope) {
            Debug.Assert(s.Contains("http://schemas.microsoft.com/client/2007")); // funky hack for silverlight 1.0/Silverlight 2.0 incompatibility

            // The "as" cast gives null instead of throwing when the root has another type, and the
            // assert below reports that only in debug builds.
            var o = XamlReader.Load(s) as T;
            Debug.Assert(o != null);
            return o;
        }
    }
}
