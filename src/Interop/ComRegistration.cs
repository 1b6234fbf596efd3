/*
 * Writes and removes the registry entries under HKEY_CLASSES_ROOT\CLSID that let COM hosts find a
 * .NET type as a control. RegisterControl opens or creates the type's CLSID key and adds the
 * Control, MiscStatus, TypeLib, Version and InprocServer32 subkeys, closing each one as it goes;
 * UnRegisterControl deletes the whole CLSID key.
 */
using System;
using System.Reflection;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace BizDraw.Interop
{
    public class ComRegistration
    {
        public static void RegisterControl(Type t)
        {
            // The "B" format wraps the GUID in braces, the form used for CLSID key names.
            string key= @"CLSID\" + t.GUID.ToString("B");
            //Register the control as a 'Control'           
            RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(key, true);
            
            // CreateSubKey is used only when the key is absent; if both calls give null, every
            // further write is skipped.
            if (regKey == null) 
            {
                regKey = Registry.ClassesRoot.CreateSubKey(key);
            }
            if (regKey != null)
            {
                 RegistryKey controlKey = regKey.CreateSubKey("Control");
                if (controlKey != null)
                {
                    controlKey.Close();                  
                }
                //Misc status
                RegistryKey miscStatusKey = regKey.CreateSubKey("MiscStatus");
                if (miscStatusKey != null)
                {                             
                    // An empty value name sets the key's default value.
                    miscStatusKey.SetValue("", "131457",RegistryValueKind.String);                   
                    miscStatusKey.Close();
                }
              
               //Type Library Registration
                
                RegistryKey typeLibKey = regKey.CreateSubKey("TypeLib");
                if (typeLibKey != null)
                {
                    typeLibKey.SetValue("", Marshal.GetTypeLibGuidForAssembly(t.Assembly).ToString(@"B"), RegistryValueKind.String);                   
                    typeLibKey.Close();
                }
                
                RegistryKey versionKey = regKey.CreateSubKey("Version");
                if (versionKey != null)
                {
                    int major, minor;
                    Marshal.GetTypeLibVersionForAssembly(t.Assembly, out major, out minor);
                    // Writes the type library version as major.minor, for example "1.0".
                    versionKey.SetValue("", string.Format(@"{0}.{1}", major, minor));
                    versionKey.Close();
                }

                RegistryKey inProcServerKey = regKey.CreateSubKey("InprocServer32");
                if (inProcServerKey != null)
                {
                    // Assembly.CodeBase gives the assembly's location as a URI.
                    inProcServerKey.SetValue("CodeBase", t.Assembly.CodeBase);
                    inProcServerKey.Close();
                }
                regKey.Close();
            }         
        }

        public static void UnRegisterControl(Type t)
        {
            string key= @"CLSID\" + t.GUID.ToString("B");          
            // Removes the key and everything under it; the Registry API throws ArgumentException
            // if the key does not exist.
            Registry.ClassesRoot.DeleteSubKeyTree(key);
        }
    }
}
