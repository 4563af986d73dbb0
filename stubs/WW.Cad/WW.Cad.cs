// Stand-in for the CadLib library (namespaces WW.Cad.*), which can't be had here. It holds only the
// members that src/XL_Upload.cs calls, and DwgReader.Read reads the ASCII DXF form of a drawing,
// not binary DWG.
using System.Collections.Generic;
using System.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;

namespace WW.Cad.Model
{
    public class DxfModel
    {
        public List<DxfLayout> Layouts { get; } = new List<DxfLayout>();
    }
}

namespace WW.Cad.Model.Objects
{
    public class DxfLayout
    {
        public string Name { get; set; }

        public List<DxfEntity> Entities { get; } = new List<DxfEntity>();
    }
}

namespace WW.Cad.Model.Entities
{
    public class DxfEntity
    {
        // The entity's last subclass marker (group 100).
        public string AcClass { get; set; }
    }

    public class DxfBlock
    {
        public string Name { get; set; }
    }

    public class DxfInsert : DxfEntity
    {
        public DxfBlock Block { get; } = new DxfBlock();

        public List<DxfAttribute> Attributes { get; } = new List<DxfAttribute>();
    }

    public class DxfAttribute : DxfEntity
    {
        public string TagString { get; set; }

        public string Text { get; set; }
    }
}

namespace WW.Cad.IO
{
    public static class DwgReader
    {
        public static DxfModel Read(string fileName)
        {
            DxfModel model = new DxfModel();
            string[] lines = File.ReadAllLines(fileName);
            Dictionary<string, string> groups = new Dictionary<string, string>();
            string type = null, section = null;
            DxfInsert insert = null;

            // Pairs of a group-code line and a value line; a record runs from one group 0 to the
            // next, so each record is built once the next one starts (the file ends with 0/EOF).
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                string code = lines[i].Trim();
                if (code != "0")
                {
                    groups[code] = lines[i + 1];
                    continue;
                }

                if (type == "SECTION")
                {
                    section = Group(groups, "2");
                }
                else if (type == "ENDSEC")
                {
                    section = null;
                }
                else if (section == "ENTITIES")
                {
                    // ATTRIBs belong to the INSERT before them, up to its SEQEND.
                    if (type == "ATTRIB")
                    {
                        insert?.Attributes.Add(new DxfAttribute { TagString = Group(groups, "2"), Text = Group(groups, "1") });
                    }
                    else if (type == "SEQEND")
                    {
                        insert = null;
                    }
                    else
                    {
                        insert = type == "INSERT" ? new DxfInsert { Block = { Name = Group(groups, "2") } } : null;
                        DxfEntity entity = insert ?? new DxfEntity();
                        entity.AcClass = Group(groups, "100");

                        string layoutName = Group(groups, "410") ?? "Model";
                        DxfLayout layout = model.Layouts.Find(l => l.Name == layoutName);
                        if (layout == null)
                        {
                            layout = new DxfLayout { Name = layoutName };
                            model.Layouts.Add(layout);
                        }
                        layout.Entities.Add(entity);
                    }
                }

                type = lines[i + 1].Trim();
                groups.Clear();
            }

            return model;
        }

        private static string Group(Dictionary<string, string> groups, string code)
        {
            string value;
            groups.TryGetValue(code, out value);
            return value;
        }
    }
}
