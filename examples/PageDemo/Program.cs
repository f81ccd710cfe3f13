/*
 * Runs a single-window editor for one page: the page is read from the job XML file named by the
 * first argument, or built with a small default template when that file is missing, and is shown
 * in a VdpDrawing that fills the form. The job path, job type, main form and drawing are published
 * through VdpConstants. A double-click opens the page's modal property form, and closing the
 * window overwrites the job file with the page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using Lanterex.Vdp.Common;
using Lanterex.Vdp.Common.Element;
using Lanterex.Vdp.DrawingGui;
using Lanterex.Vdp.PageTemplate;

namespace PageDemo
{
    /// <summary>
    /// The host program's part: PageDemo.exe JOBFILE [VDP]
    /// Loads the page from JOBFILE (or creates one with a small page template), shows it,
    /// opens its property form on a double-click and saves it back to JOBFILE on closing.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // A relative or missing argument is resolved against the current directory, so running
            // with no arguments uses page.job.xml in the working folder.
            string job = Path.GetFullPath(args.Length > 0 ? args[0] : "page.job.xml");
            // Only an exact, case-sensitive second argument "VDP" selects the VDP job type; any
            // other value, or none, gives Design.
            VdpConstants.g_jobtype = args.Length > 1 && args[1] == "VDP" ? JobType.VDP : JobType.Design;
            // Set before the page is loaded or created, because DataSourceItem falls back to
            // VdpConstants.JobFullName when it searches the job's folder for a moved data file.
            VdpConstants.JobFullName = job;

            Form main = new Form();
            main.Text = "PageDemo - " + job;
            main.ClientSize = new Size(640, 480);
            VdpConstants.MainForm = main;

            VdpPage page;
            if (File.Exists(job))
            {
                page = new VdpPage();
                using (XmlReader reader = XmlReader.Create(job))
                {
                    // Moves past the XML declaration and whitespace onto the root element, which
                    // is where ReadXml is started.
                    reader.MoveToContent();
                    ((IXmlSerializable)page).ReadXml(reader);
                }
            }
            else
            {
                page = (VdpPage)VdpPage.CreateInstance(new ParamForElementCreation());
                VdpPageTemplate template = new VdpPageTemplate();
                template.ConveyorDirection = ConveyorDirection.Vertical;
                template.PageWidth = 8;
                template.PageHeight = 12;
                template.PanelWidth = 8;
                template.PanelHeight = 6;
                template.Panels.Add(new PagePanel { Y = 3 });
                template.HeadModules.Add(new HeadModule { Offset = 0.5f, Width = 3 });
                template.HeadModules.Add(new HeadModule { Offset = 4.5f, Width = 3 });
                page.SetAttribute(VdpPage.c_VdpPageTemplate_AttrName, template);
            }

            VdpDrawing drawing = new VdpDrawing(page);
            drawing.Dock = DockStyle.Fill;
            VdpConstants.ActiveVdpDrawingObj = drawing;
            drawing.DoubleClick += delegate
            {
                using (IPropertyForm form = page.GetPropertyForm(false))
                {
                    form.ShowDialog(main);
                }
                // Repaints so any change made in the property form shows at once.
                drawing.Invalidate();
            };
            main.Controls.Add(drawing);

            main.FormClosed += delegate
            {
                using (XmlWriter writer = XmlWriter.Create(job, new XmlWriterSettings { Indent = true }))
                {
                    // WriteXml writes only the page's content, so the root element that the
                    // loading branch later reads is written here around it.
                    writer.WriteStartElement("VdpPage");
                    ((IXmlSerializable)page).WriteXml(writer);
                    writer.WriteEndElement();
                }
            };
            Application.Run(main);
        }
    }
}
