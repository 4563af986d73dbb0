/*
 * Exposes two operations to COM clients through a fixed interface and class identity: one collects
 * a sign-in token from a modal authentication form, the other exports block attribute values from
 * a DWG drawing to XML. The export reads the whole drawing and visits every entity of every
 * layout. For entities of the multi-insert block class it records the layout name, the block name
 * and each attribute's tag and value. The XML is written to the given output path, and that path
 * is returned. The two methods share no state and can be called in any order.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.IO;
using System.Xml;


namespace XL_Upload
{
    /// <summary>
    /// COM clients bind to this interface by its fixed GUID, so changing it breaks clients
    /// registered against it.
    /// </summary>
    [Guid("F70BE08C-BFFA-4900-A792-8C5FD349C65E"), ComVisible(true)]
    public interface IXL_Upload
    {
        string ExtractAttributes(string dwgFileName, string outputFileName);

        string SSOAuthenticate(string ssoURL);
    }

    /// <summary>
    /// With ClassInterfaceType.None, only the members of IXL_Upload are exposed to COM, and clients
    /// create the object by its ProgId.
    /// </summary>
    [Guid("5664A11C-4944-4484-8983-A396C768BB02"),
    ClassInterface(ClassInterfaceType.None),
    ProgId("XL_Upload.XL_Upload"),
    ComVisible(true)]
    public class XL_Upload : IXL_Upload
    {

            public string SSOAuthenticate(string ssoURL)
            {
                using (frmAuthenticator authForm = new frmAuthenticator())
                {
                    authForm.StartupUrl = ssoURL;
                    authForm.ShowDialog();

                    // Only Cancel maps to an empty string; any other result, such as OK, returns
                    // whatever ADFSToken holds.
                    if (authForm.DialogResult == DialogResult.Cancel)
                    {
                        return "";
                    }

                    return authForm.ADFSToken;
                }
            }


            public string ExtractAttributes(string dwgFileName, string outputFileName)
            {
                DxfModel model = DwgReader.Read(dwgFileName);

                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("Drawing");

                XmlElement atts = doc.CreateElement("Attributes");

                foreach (DxfLayout layout in model.Layouts)
                {
                    foreach (DxfEntity entity in layout.Entities)
                    {
                        // An insert with no attributes still produces a Block element holding an
                        // empty Insert element.
                        if (entity.AcClass == "AcDbMInsertBlock")
                        {
                            XmlElement block = doc.CreateElement("Block");

                            XmlElement layoutNameEl = doc.CreateElement("LayoutName");
                            layoutNameEl.SetAttribute("name", layout.Name);

                            block.AppendChild(layoutNameEl);

                            DxfInsert bi = (DxfInsert)entity;

                            XmlElement insert = doc.CreateElement("Insert");
                            insert.SetAttribute("name", bi.Block.Name);

                            foreach (DxfAttribute attr in bi.Attributes)
                            {
                                XmlElement xmlAttr = doc.CreateElement("Attribute");

                                XmlElement xmlAttrTag = doc.CreateElement("AttributeTag");
                                xmlAttrTag.InnerText = attr.TagString;

                                XmlElement xmlAttrValue = doc.CreateElement("AttributeValue");
                                xmlAttrValue.InnerText = attr.Text;

                                xmlAttr.AppendChild(xmlAttrTag);
                                xmlAttr.AppendChild(xmlAttrValue);
                                insert.AppendChild(xmlAttr);
                            }

                            block.AppendChild(insert);

                            atts.AppendChild(block);
                        }
                    }

                }

                // Attributes and root are attached only after the loop, so a drawing with no
                // matching entities still saves an empty Drawing/Attributes pair.
                root.AppendChild(atts);

                doc.AppendChild(root);

                // Any existing file at this path is overwritten, and the caller gets back the path
                // rather than the XML.
                doc.Save(outputFileName);


                return outputFileName;
            }

    }
}
