using System;
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace XL_Upload
{
    public class XL_UploadTests
    {
        [Fact]
        public void ExtractAttributesWritesOneBlockPerMultiInsert()
        {
            string drawing = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "drawing.dxf");
            string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

            Assert.Equal(output, new XL_Upload().ExtractAttributes(drawing, output));
            Assert.Equal("<Drawing><Attributes>"
                + "<Block><LayoutName name=\"Model\" /><Insert name=\"TITLE\">"
                + "<Attribute><AttributeTag>DWGNO</AttributeTag><AttributeValue>A-101</AttributeValue></Attribute>"
                + "<Attribute><AttributeTag>REV</AttributeTag><AttributeValue>C</AttributeValue></Attribute></Insert></Block>"
                + "<Block><LayoutName name=\"Layout1\" /><Insert name=\"GRID\" /></Block>"
                + "</Attributes></Drawing>", XDocument.Load(output).Root.ToString(SaveOptions.DisableFormatting));
            File.Delete(output);
        }
    }
}
