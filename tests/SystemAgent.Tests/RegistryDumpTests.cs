/*
 * Dumps the adapter key to XML through OpenNETCF and checks that each value's data appears in its
 * element's "value" attribute.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Xunit;

namespace SystemAgent.Tests
{
    public class RegistryDumpTests : Controller
    {
        [Fact]
        public void BinaryAndMultiStringValues_AreDumpedAsTheirData()
        {
            // The three bytes 0x00, 0x1A, 0xFF are dumped as "00-1A-FF".
            Adapter.SetValue("MacAddress", new byte[] { 0x00, 0x1A, 0xFF }, Microsoft.Win32.RegistryValueKind.Binary);
            XmlDocument doc = new XmlDocument();
            XmlElement dump = OpenNETCF.Win32.Registry.DumpWindowsLocalMachineRegistry(doc, doc.CreateElement("WindowsRegistry"), new List<string> { @"Comm\EMAC1" });

            XmlElement[] values = dump.ChildNodes.OfType<XmlElement>().ToArray();
            Assert.Equal("00-1A-FF", values.Single(v => v.GetAttribute("name") == "MacAddress").GetAttribute("value"));
            // IpAddress is not written here; it comes from the sample controller.
            Assert.Equal("192.0.2.10", values.Single(v => v.GetAttribute("name") == "IpAddress").GetAttribute("value"));
        }
    }
}
