/*
 * Writes registry subtrees into XML: each public Dump method opens subkeys under one root, and the
 * walker for that root adds one RegValue element per value. Each element carries the value name,
 * root name, subkey path without its root prefix, type, value text and a SetValue action. All
 * elements are flat siblings under one parent, and a key's values come before its subkeys, which
 * are walked depth first. Every key opened is closed once its subtree is written.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace OpenNETCF.Win32
{
    class Registry
    {
        /// <summary>
        /// These name strings are the prefixes, plus a trailing backslash, that the walkers later
        /// remove from Key.Name to get a relative path.
        /// </summary>
        public static readonly RegistryKey LocalMachine = new RegistryKey((uint)RootKeys.LocalMachine, "\\HKEY_LOCAL_MACHINE",true,true);
        public static readonly RegistryKey CurrentUser = new RegistryKey((uint)RootKeys.CurrentUser, "\\HKEY_CURRENT_USER", true, true);
        public static readonly RegistryKey ClassesRoot = new RegistryKey((uint)RootKeys.ClassesRoot, "\\HKEY_CLASSES_ROOT", true, true);
        public static readonly RegistryKey Users = new RegistryKey((uint)RootKeys.Users, "\\HKEY_USERS", true, true);

        //--------------------------------for CallenoBackupRestore--------------------------------
        public static XmlElement DumpWindowsLocalMachineRegistry(XmlDocument TargetXML, XmlElement WindowsRegistry_Node, List<string> KeysList)
        {
            // Each listed path is opened under HKEY_LOCAL_MACHINE; a null key is skipped by
            // DumpKey, and the caller's element is filled in place and returned.
            for (int i = 0; i < KeysList.Count; i++)
            {
                string SubKey = KeysList[i];
                RegistryKey Key = LocalMachine.OpenSubKey(SubKey, true);
                DumpKey(Key, TargetXML, WindowsRegistry_Node);
            }
            return WindowsRegistry_Node;
        }

        public static XmlElement DumpPrdMMIResRegistry(XmlDocument TargetXML,string szPrdMMIResKeyPath)
        {
            // Unlike the list-based dumps, this creates its own WindowsRegistry element, not yet
            // attached to the document, and returns it empty when the path can't be opened.
            XmlElement WindowsRegistry_Node = TargetXML.CreateElement("WindowsRegistry");
            RegistryKey Key = LocalMachine.OpenSubKey(szPrdMMIResKeyPath, true);
            if (Key == null)
            {
                return WindowsRegistry_Node;
            }
            DumpKey(Key, TargetXML, WindowsRegistry_Node);
            return WindowsRegistry_Node;
        }

        public static XmlElement DumpWindowsClassesRootRegistry(XmlDocument TargetXML, XmlElement WindowsRegistry_Node,List<string> KeysList)
        {
            for (int i = 0; i < KeysList.Count; i++)
            {
                string SubKey = KeysList[i];
                // Same pattern as the local machine dump, but keys are opened under
                // HKEY_CLASSES_ROOT and written with that root's name.
                RegistryKey Key = ClassesRoot.OpenSubKey(SubKey, true);
                DumpClassesRootKey(Key, TargetXML, WindowsRegistry_Node);
            }
            return WindowsRegistry_Node;
        }

        //---------------------------------------------------------------------------------------

        public static XmlElement DumpWindowsCurrentUserRegistry(XmlDocument TargetXML, XmlElement WindowsRegistry_Node, List<string> KeysList)
        {
            for (int i = 0; i < KeysList.Count; i++)
            {
                string SubKey = KeysList[i];
                // Same pattern again for HKEY_CURRENT_USER; the caller owns the parent element and
                // its placement.
                RegistryKey Key = CurrentUser.OpenSubKey(SubKey, true);
                DumpCurrentUserKey(Key, TargetXML, WindowsRegistry_Node);
            }
            return WindowsRegistry_Node;
        }

        //--------for CallenoBackupRestore--------
        private static void DumpKey(RegistryKey Key, XmlDocument TargetXML, XmlElement WindowsRegistry_Node)
        {
            if (Key == null) return;
            // Remove "\HKEY_LOCAL_MACHINE\" string from registry subkey path.
            string szSubKey = Key.Name.Replace("\\HKEY_LOCAL_MACHINE\\", "");
            // Dump the value of the registry key
            string[] ValueNames= Key.GetValueNames();
            for (int i = 0; i < Key.ValueCount; i++)
            {
                // Elements go straight onto the shared parent, so nesting survives only in the
                // subkey attribute.
                XmlElement RegValue_Node = TargetXML.CreateElement("RegValue");
                Object Value = Key.GetValue(ValueNames[i]);
                // This is the key's own GetType(name) overload returning type text, not
                // object.GetType.
                string Type = Key.GetType(ValueNames[i]);
                RegValue_Node.SetAttribute("name", ValueNames[i]);
                RegValue_Node.SetAttribute("key", "HKEY_LOCAL_MACHINE");
                RegValue_Node.SetAttribute("subkey", szSubKey);
                RegValue_Node.SetAttribute("type", Type);
                // ValueText throws when GetValue returns null.
                RegValue_Node.SetAttribute("value", ValueText(Value));
                RegValue_Node.SetAttribute("action", "SetValue");
                WindowsRegistry_Node.AppendChild(RegValue_Node);
            }

            // Recurse through subkeys.
            string[] SubKeyNames= Key.GetSubKeyNames();
            // Children are opened without the writable flag used for the top-level keys, and each
            // recursive call closes the key it was given.
            for (int i = 0; i < Key.SubKeyCount; i++)
            {
                RegistryKey subKey = Key.OpenSubKey(SubKeyNames[i]);
                DumpKey(subKey, TargetXML, WindowsRegistry_Node);
            }
            // Closing after the children means each key stays open until its whole subtree is
            // written, including the top-level keys opened by the public methods.
            Key.Close();
        }

        //--------for CallenoCEBackupRestore--------
        private static void DumpClassesRootKey(RegistryKey Key, XmlDocument TargetXML, XmlElement WindowsRegistry_Node)
        {
            // Same walk as DumpKey, differing only in the prefix removed and the key attribute
            // written; a change to the XML layout has to be made in all three walkers.
            if (Key == null) return;
            // Remove "\HKEY_CLASSES_ROOT\" string from registry subkey path.
            string szSubKey = Key.Name.Replace("\\HKEY_CLASSES_ROOT\\", "");
            // Dump the value of the registry key
            string[] ValueNames= Key.GetValueNames();
            for (int i = 0; i < Key.ValueCount; i++)
            {
                XmlElement RegValue_Node = TargetXML.CreateElement("RegValue");
                Object Value = Key.GetValue(ValueNames[i]);
                string Type = Key.GetType(ValueNames[i]);
                RegValue_Node.SetAttribute("name", ValueNames[i]);
                RegValue_Node.SetAttribute("key", "HKEY_CLASSES_ROOT");
                RegValue_Node.SetAttribute("subkey", szSubKey);
                RegValue_Node.SetAttribute("type", Type);
                RegValue_Node.SetAttribute("value", ValueText(Value));
                RegValue_Node.SetAttribute("action", "SetValue");
                WindowsRegistry_Node.AppendChild(RegValue_Node);
            }
            // Recurse through subkeys.
            string[] SubKeyNames= Key.GetSubKeyNames();
            for (int i = 0; i < Key.SubKeyCount; i++)
            {
                RegistryKey subKey = Key.OpenSubKey(SubKeyNames[i]);
                DumpClassesRootKey(subKey, TargetXML, WindowsRegistry_Node);
            }
            Key.Close();
        }

        //-----------------------------------------

        private static void DumpCurrentUserKey(RegistryKey Key, XmlDocument TargetXML, XmlElement WindowsRegistry_Node)
        {
            // Third copy of the walk, for HKEY_CURRENT_USER; keep it in step with DumpKey.
            if (Key == null) return;
            // Remove "\HKEY_CURRENT_USER\" string from registry subkey path.
            string szSubKey = Key.Name.Replace("\\HKEY_CURRENT_USER\\", "");
            // Dump the value of the registry key
            string[] ValueNames = Key.GetValueNames();
            for (int i = 0; i < Key.ValueCount; i++)
            {
                XmlElement RegValue_Node = TargetXML.CreateElement("RegValue");
                Object Value = Key.GetValue(ValueNames[i]);
                string Type = Key.GetType(ValueNames[i]);
                RegValue_Node.SetAttribute("name", ValueNames[i]);
                RegValue_Node.SetAttribute("key", "HKEY_CURRENT_USER");
                RegValue_Node.SetAttribute("subkey", szSubKey);
                RegValue_Node.SetAttribute("type", Type);
                RegValue_Node.SetAttribute("value", ValueText(Value));
                RegValue_Node.SetAttribute("action", "SetValue");
                WindowsRegistry_Node.AppendChild(RegValue_Node);
            }

            // Recurse through subkeys.
            string[] SubKeyNames = Key.GetSubKeyNames();
            for (int i = 0; i < Key.SubKeyCount; i++)
            {
                RegistryKey subKey = Key.OpenSubKey(SubKeyNames[i]);
                DumpCurrentUserKey(subKey, TargetXML, WindowsRegistry_Node);
            }
            Key.Close();
        }

        /// <summary>
        /// Binary data as hex bytes ("01-AB"), a multi-string as its strings one a line.
        /// </summary>
        private static string ValueText(Object Value)
        {
            if (Value is byte[]) return BitConverter.ToString((byte[])Value);
            if (Value is string[]) return string.Join("\n", (string[])Value);
            // Numbers and plain strings fall through to ToString, so a DWORD of 5 is written as
            // "5".
            return Value.ToString();
        }

        /// <summary>
        /// Handle values given to the RegistryKey constructors of the four static root keys.
        /// </summary>
        private enum RootKeys : uint
        {
            ClassesRoot = 0x80000000,
            CurrentUser = 0x80000001,
            LocalMachine = 0x80000002,
            Users = 0x80000003
        } 
    }
}
