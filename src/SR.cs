/*
 * Loads localized text from an embedded resource table in this assembly through one shared
 * instance that is created lazily on first use. Every GetString overload passes its arguments on
 * to the version that takes a culture and arguments, which looks up the name and formats the text
 * only when arguments are given. The two attribute classes send category and description text
 * through the same lookup, so the text passed to their constructors acts as a resource key.
 */
using System;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
using Infragistics;

namespace Infragistics.WebUI.UltraWebGrid
{
    internal sealed class SR
    {
        ResourceManager resources = null;

        private SR()
        {
            resources = new ResourceManager("Infragistics.WebUI.UltraWebGrid.Strings",this.GetType().Assembly);
        }

        static SR loader = null;

        static private SR GetLoader()
        {
            if (loader==null)
            {
                Type loaderType = typeof(SR);
                // The second null check inside the lock stops two threads that both saw a null
                // loader from each building a ResourceManager.
                System.Threading.Monitor.Enter(loaderType);
                try 
                {
                    if (loader==null)
                    {
                        loader = new SR();
                    }
                }
                finally 
                {
                    System.Threading.Monitor.Exit(loaderType);
                }
            }

            return loader;
        }

        static public string GetString(string name)
        {
            // A null culture makes ResourceManager resolve against the current UI culture.
            return GetString((CultureInfo)null,name);
        }

        static public string GetString(string name, params object[] args)
        {
            return GetString((CultureInfo)null,name,args);
        }

        static public string GetString( CultureInfo culture, string name)
        {
            return GetString(culture,name,(object[])null);
        }

        static public string GetString( CultureInfo culture, string name, params object[] args)
        {
            SR sys = GetLoader();
            if (sys==null)
                return null;
            string s = sys.resources.GetString(name,culture);
            // With null or zero arguments the text is returned unformatted, so a resource
            // containing "{0}" comes back literally instead of going through String.Format.
            if ( args != null && args.Length > 0 ) 
            {
                return String.Format(s,args);
            } else {
                return s;
            }
        }
    }

    /// <summary>
    /// Category attribute whose text is read from the localized string resources.
    /// </summary>
    [AttributeUsageAttribute(
        AttributeTargets.All,
        AllowMultiple = false,
        Inherited = true)
        ]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute 
    {
        public LocalizedCategoryAttribute(string category) : base(category)
        {
        }

        /// <summary>
        /// CategoryAttribute passes the constructor text to this method, so that text is looked up
        /// as a resource name.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return Infragistics.WebUI.UltraWebGrid.SR.GetString(value);
        }
    }

    [AttributeUsageAttribute(
        AttributeTargets.All,
        AllowMultiple = false,
        Inherited = true)
        ]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute 
    {
        public LocalizedDescriptionAttribute(string description) : base(description)
        {
        }

        bool loaded = false; 
        public override string Description
        {
            get
            {
                if (!this.loaded)
                {
                    // The flag is set before the lookup, so the key is replaced by its localized
                    // text at most once per attribute instance.
                    this.loaded = true;
                    base.DescriptionValue = Infragistics.WebUI.UltraWebGrid.SR.GetString(base.Description);
                }
                return base.Description;
            }
        }
    }
}
