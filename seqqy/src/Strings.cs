namespace seqqy {
    using System.Reflection;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        /// <summary>
        /// Built on the first read of ResourceManager and reused afterwards; null until then.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// While null, every lookup below uses the current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created lazily with no lock, so two threads racing here may each
                // build one, and the last assignment is kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name "seqqy.Strings" must match the embedded resource name in this
                    // assembly, or every lookup throws.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("seqqy.Strings", typeof(Strings).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando la classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // Applies to all the lookups below. Setting null goes back to the thread's UI
                // culture.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a & quot
        ///             &gt; campagna&amp; quot; .
        /// </summary>
        internal static string campagna {
            get {
                // The key must equal the name in the resource file. A missing key gives null, not
                // an error.
                return ResourceManager.GetString("campagna", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &quot;SCEGLI UN LIVELLO&quot;.
        /// </summary>
        internal static string livello {
            get {
                return ResourceManager.GetString("livello", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &quot;Acquista&quot;.
        /// </summary>
        internal static string Compra {
            get {
                return ResourceManager.GetString("Compra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &quot;COMPLIMENTI! &amp;lt;BR /&amp;gt; HAI COMPLETATO IL GIOCO.&quot;.
        /// </summary>
        internal static string complimenti {
            get {
                // This localized text is shown by the compliments popup.
                return ResourceManager.GetString("complimenti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a &quot;SCEGLI UN LIVELLO&quot;.
        /// </summary>
        internal static string sceglilivello {
            get {
                return ResourceManager.GetString("sceglilivello", resourceCulture);
            }
        }
    }
}
