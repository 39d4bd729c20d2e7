namespace PRILARIX.WelvaVik.Properties {
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("PRILARIX.WelvaVik.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap ok2 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ok2")));
            }
        }
        
        internal static global::System.Drawing.Bitmap cancel2 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("cancel2")));
            }
        }
    }
}
