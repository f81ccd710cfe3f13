/*
 * xUnit tests for VdpPage and its helpers, covering drawing, the background image dialog and
 * property form, attributes, XML and binary round trips, rip checks, stretch placement, image
 * parsers and enum combos. The constructor gives each test a fresh temporary folder and resets the
 * static VdpConstants job type and job file, so parallel runs are turned off for the assembly.
 * Helper methods build PNG and PRT files and a page on an 8x6 inch panel. The Draw helper paints
 * onto a 10 dpi bitmap, where pixel coordinates divided by ten give inches.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Xunit;

using Lanterex.Vdp.Common;
using Lanterex.Vdp.Common.Element;
using Lanterex.Vdp.Common.EnumResHelper;
using Lanterex.Vdp.DrawingGui;
using Lanterex.Vdp.PageOutput;
using Lanterex.Vdp.PageTemplate;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lanterex.Vdp.Common.Element.Tests
{
    public class PageTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "vdppage-" + Guid.NewGuid().ToString("N"));

        public PageTests()
        {
            Directory.CreateDirectory(m_dir);
            // Tests that change the job type rely on this reset to Design.
            VdpConstants.g_jobtype = JobType.Design;
            // The folder of this job file serves as the job folder, where moved backgrounds and
            // data files are looked for.
            VdpConstants.JobFullName = Path.Combine(m_dir, "job.xml");
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        // a 2x2 inch blue image at 96 dpi
        string MakePng(string name)
        {
            string file = Path.Combine(m_dir, name);
            // At the default 96 dpi, 192 pixels is 2 inches.
            using (Bitmap bmp = new Bitmap(192, 192))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Blue);
                }
                bmp.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            return file;
        }

        string MakePrt(string name, int width, int height, int res, int depth, byte[] rows)
        {
            string file = Path.Combine(m_dir, name);
            using (BinaryWriter bw = new BinaryWriter(File.Create(file)))
            {
                // The header is five 32-bit little-endian ints: width, height, the resolution
                // twice, and bit depth. The packed pixel rows follow it.
                foreach (int v in new int[] { width, height, res, res, depth })
                {
                    bw.Write(v);
                }
                bw.Write(rows);
            }
            return file;
        }

        // the page as the host makes it: an 8x6 inch panel at Y=3 of a template with two head modules
        static VdpPage MakePage(string background)
        {
            var page = (VdpPage)VdpPage.CreateInstance(new ParamForElementCreation());
            // The panel is 8x6 inches at Y=3. The head modules cover x from 0.5 to 3.5 and from
            // 4.5 to 7.5 inches.
            VdpPageTemplate tpl = new VdpPageTemplate { PageWidth = 8, PageHeight = 12, PanelWidth = 8, PanelHeight = 6 };
            tpl.Panels.Add(new PagePanel { Y = 3 });
            tpl.HeadModules.Add(new HeadModule { Offset = 0.5f, Width = 3 });
            tpl.HeadModules.Add(new HeadModule { Offset = 4.5f, Width = 3 });
            page.SetAttribute(VdpPage.c_VdpPageTemplate_AttrName, tpl);
            page.background_img_file = background;
            return page;
        }

        // drawn at 10 dpi: one pixel is 0.1 inch
        static Bitmap Draw(ElementBase page, GraphicsType type)
        {
            // 80x60 pixels at 10 dpi covers the whole 8x6 inch page.
            Bitmap bmp = new Bitmap(80, 60);
            bmp.SetResolution(10, 10);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                page.DrawElement(g, type, 1.0f);
            }
            return bmp;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches nested controls too. A name that isn't found throws when indexing [0].
            return (T)parent.Controls.Find(name, true)[0];
        }

        static string SaveXml(IXmlSerializable page)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true }))
            {
                // WriteXml writes only the page content, so a root element is needed to make a
                // well-formed document.
                writer.WriteStartElement("VdpPage");
                page.WriteXml(writer);
                writer.WriteEndElement();
            }
            return sb.ToString();
        }

        static VdpPage LoadXml(string xml)
        {
            var page = new VdpPage();
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                // Moves onto the root element so that ReadXml starts at its start tag.
                reader.MoveToContent();
                ((IXmlSerializable)page).ReadXml(reader);
            }
            return page;
        }

        [Fact]
        public void CreatePage_TakesRipParamFromRunConfiguration()
        {
            // Expects the default rip settings: 600 dpi, 2-bit depth, and dots 0 to 3 for channel
            // K.
            var page = MakePage(null);
            Assert.Equal(new SizeF(600, 600), page.RipParam.Resolution);
            Assert.Equal(2, page.RipParam.ColorDepth);
            Assert.Equal(new[] { 0, 1, 2, 3 }, page.RipParam.ChannelVariableDots.Single(d => d.Name == "K").Dots);
            Assert.Equal(PageAdjustment.None, page.RipParam.PageAdjust);

            VdpConstants.g_jobtype = JobType.ThirdParty_Spectra;
            // A page made under the Spectra job type is expected to be centre-adjusted.
            Assert.Equal(PageAdjustment.Center, new VdpPage().RipParam.PageAdjust);
        }

        [Fact]
        public void Draw_PaintsHeadZonesBackgroundImageAndGrid()
        {
            // Pixels are traced at 0.1 inch each, and the back colour is Tomato by default, as the
            // binary test also expects.
            var page = MakePage(MakePng("bk.png"));
            using (Bitmap bmp = Draw(page, GraphicsType.PrimaryViewGraphics))
            {
                // The point at 0.2 inch lies left of the first head module, and the point at 4.2
                // inch lies in the gap between the modules, so both show the back colour. Points
                // at 2.2 and 6.2 inches fall in modules 1 and 2.
                Assert.Equal(Color.Tomato.ToArgb(), bmp.GetPixel(2, 57).ToArgb());
                Assert.Equal(VdpConstants.TheComponentConfig.PrintheadColor1.ToArgb(), bmp.GetPixel(22, 57).ToArgb());
                Assert.Equal(Color.Tomato.ToArgb(), bmp.GetPixel(42, 57).ToArgb());
                Assert.Equal(VdpConstants.TheComponentConfig.PrintheadColor2.ToArgb(), bmp.GetPixel(62, 57).ToArgb());
                // 2x2 inch image centred on the 8x6 inch page: (3,2)-(5,4)
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(31, 21).ToArgb());
                // (3.1, 2.1) and (4.8, 3.8) lie inside the image. (5.2, 4.1) lies just outside it,
                // in module 2, and (2.8, 2.1) in module 1.
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(48, 38).ToArgb());
                Assert.Equal(VdpConstants.TheComponentConfig.PrintheadColor2.ToArgb(), bmp.GetPixel(52, 41).ToArgb());
                Assert.Equal(VdpConstants.TheComponentConfig.PrintheadColor1.ToArgb(), bmp.GetPixel(28, 21).ToArgb());
                // grid every 0.5 inch
                Assert.Equal(VdpConstants.TheComponentConfig.GridColor.ToArgb(), bmp.GetPixel(22, 5).ToArgb());
            }
        }

        [Fact]
        public void Draw_BranchesOfOutputAndUnreadableFile()
        {
            // The background path names no file, so the view is expected to show the file name in
            // red instead.
            var page = MakePage(Path.Combine(m_dir, "missing.png"));
            page.BackColor = Color.White;
            using (Bitmap bmp = Draw(page, GraphicsType.PrimaryViewGraphics))
            {
                // "<<file>>" in red
                Assert.Contains(Enumerable.Range(0, 80 * 60).Select(i => bmp.GetPixel(i % 80, i / 80)), c => c.R > 200 && c.G < 200 && c.B < 200);
            }
            // The output view is expected to draw only the back colour, even where the head zones
            // and grid would be.
            page.BackColor = Color.Tomato;
            using (Bitmap bmp = Draw(page, GraphicsType.OutputGraphics))
            {
                // output view: no head zones, no grid
                Assert.Equal(Color.Tomato.ToArgb(), bmp.GetPixel(22, 57).ToArgb());
                Assert.Equal(Color.Tomato.ToArgb(), bmp.GetPixel(22, 5).ToArgb());
            }

            // With OutputBackground off, output pixels are expected to stay transparent (ARGB 0),
            // while the design view still shows the head zone.
            page.OutputBackground = false;
            using (Bitmap bmp = Draw(page, GraphicsType.OutputGraphics))
            {
                Assert.Equal(0, bmp.GetPixel(22, 57).ToArgb());
            }
            using (Bitmap bmp = Draw(page, GraphicsType.PrimaryViewGraphics))
            {
                Assert.Equal(VdpConstants.TheComponentConfig.PrintheadColor1.ToArgb(), bmp.GetPixel(22, 57).ToArgb());
            }

            ((IBackgroupOutput)page).SetBackgroundOutputType(BackgroupOutputType.VariableOnly);
            using (Bitmap bmp = Draw(page, GraphicsType.PrimaryViewGraphics))
            {
                Assert.Equal(0, bmp.GetPixel(22, 57).ToArgb());
            }
        }

        [Fact]
        public void BkImgDialog_ChoosesAlignmentStretchAndMode_OkSetsCanvas_CancelLeavesIt()
        {
            string png = MakePng("bk.png");
            Panel canvas = new Panel();
            using (Page_BkImg dlg = new Page_BkImg(canvas, png, ContentAlignment.TopLeft))
            {
                // Setting StretchType before Show lets the combo open on the matching text.
                dlg.StretchType = StretchType.Uniform;
                dlg.Show();
                Assert.True(Find<RadioButton>(dlg, "rb_TopLeft").Checked);
                Assert.Equal("Fit inside page", Find<ComboBox>(dlg, "cb_Stretch").Text);

                Find<RadioButton>(dlg, "rb_BottomRight").Checked = true;
                Find<ComboBox>(dlg, "cb_Stretch").SelectedItem = "Cover page";
                // The centre radio is expected to give mode 2. "Cover page" is expected to map to
                // UniformToFill.
                Find<RadioButton>(dlg, "m_radio_center").Checked = true;
                Assert.Equal(ContentAlignment.BottomRight, dlg.BKAlignment);
                Assert.Equal(StretchType.UniformToFill, dlg.StretchType);
                Assert.Equal(2, dlg.Last_Img_Mode);

                Find<Button>(dlg, "m_btn_ok").PerformClick();
                // OK loads the 192-pixel image onto the canvas.
                Assert.Equal(192, canvas.BackgroundImage.Width);
            }

            // An alignment of 0 is expected to open with the tiled radio checked.
            using (Page_BkImg dlg = new Page_BkImg(canvas, png, 0))
            {
                dlg.Show();
                Assert.True(Find<RadioButton>(dlg, "m_radio_tiled").Checked);
                Find<Button>(dlg, "m_btn_clear").PerformClick();
                Assert.Null(dlg.Last_Abs_Img_Fname);
                // After Clear, Cancel must leave the image that the first dialog set on the
                // canvas.
                Find<Button>(dlg, "m_btn_cancel").PerformClick();
                Assert.NotNull(canvas.BackgroundImage);
            }

            // Under the VDP job type, the stretch combo is expected to be disabled.
            VdpConstants.g_jobtype = JobType.VDP;
            using (Page_BkImg dlg = new Page_BkImg(canvas, null, ContentAlignment.MiddleCenter))
            {
                dlg.Show();
                Assert.False(Find<ComboBox>(dlg, "cb_Stretch").Enabled);
            }
        }

        [Fact]
        public void PropertyForm_OpensBkImgAndGivesThePageTheChoice()
        {
            string png = MakePng("bk.png");
            var page = MakePage(png);
            Assert.NotNull(page.Image);
            using (PageProFormEx form = (PageProFormEx)page.GetPropertyForm(false))
            {
                form.Show();
                Assert.Equal("Page Properties", form.Text);
                Assert.Equal(png, Find<Label>(form, "m_lab_bkimg_name").Text);
                Assert.Equal("(None)", Find<Label>(form, "m_lab_table_name").Text);

                // A WinForms timer ticks on the UI thread, so it can work the Background dialog
                // while the button's click is still running. It stops itself once the dialog is
                // visible.
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    Page_BkImg dlg = Application.OpenForms.OfType<Page_BkImg>().FirstOrDefault();
                    if (dlg != null && dlg.Visible)
                    {
                        timer.Stop();
                        Find<RadioButton>(dlg, "rb_TopRight").Checked = true;
                        Find<ComboBox>(dlg, "cb_Stretch").SelectedItem = "Stretch to page";
                        Find<RadioButton>(dlg, "m_radio_center").Checked = true;
                        Find<Button>(dlg, "m_btn_ok").PerformClick();
                    }
                };
                timer.Start();
                Find<Button>(form, "m_btn_bkimg").PerformClick();
                Assert.NotNull(Find<Panel>(form, "m_panel_preview").BackgroundImage);
                Find<Button>(form, "m_btn_ok").PerformClick();
            }
            // OK on the form is expected to copy the dialog's choices onto the page and drop the
            // parsed image.
            Assert.Equal(png, page.background_img_file);
            Assert.Equal(ContentAlignment.TopRight, page.BKAlignment);
            Assert.Equal(StretchType.Fill, page.Stretch);
            Assert.Equal(2, page.bk_img_mode_tiled0_stretch1_center2);
            Assert.Null(page.m_imgparser);
        }

        [Fact]
        public void Attributes_SetAndGet()
        {
            string png = MakePng("bk.png");
            var page = MakePage(png);
            // The size comes from the panel, 8x6. BIND_DATA returns the background file, and an
            // unknown name gives null.
            Assert.Equal(new SizeF(8, 6), page.GetAttribute("Size"));
            Assert.Same(page.VdpPageTemplate, page.GetAttribute(VdpPage.c_VdpPageTemplate_AttrName));
            Assert.Same(page.RipParam, page.GetAttribute("RipParam"));
            Assert.Equal(png, page.GetAttribute("BIND_DATA"));
            Assert.Equal("EN_Unit_Mil", page.GetAttribute("DesignUnit"));
            Assert.Null(page.GetAttribute("NoSuchAttribute"));

            // Switching to ThirdParty_Other_CMYK is expected to change the rip's colour modes to
            // the four CMYK modes.
            page.SetAttribute("JobType", JobType.ThirdParty_Other_CMYK);
            Assert.Equal(JobType.ThirdParty_Other_CMYK, page.GetAttribute("JobType"));
            Assert.Equal(new[] { OutColorMode.CMYK, OutColorMode.CMYK_X2, OutColorMode.CMYK_X4, OutColorMode.CMYK_X8 }, page.RipParam.ColorModes);

            page.SetAttribute("RipParam_OutputRecords", new[] { 1, 5 });
            Assert.Equal(new[] { 1, 5 }, page.GetAttribute("RipParam_OutputRecords"));
            page.Unique_Guid = "g-1";
            Assert.Equal("g-1", page.GetAttribute("Guid"));
        }

        [Fact]
        public void Xml_SaveAndLoad()
        {
            string png = MakePng("bk.png");
            var page = MakePage(png);
            page.BKAlignment = ContentAlignment.BottomLeft;
            page.Stretch = StretchType.Uniform;
            page.RipParam.PageRotateAngle = 90;
            page.PrimaryDataSource.AssignDataSource("data.csv", false);

            // The round trip checks the template, the rip settings, the background settings, the
            // default text mode and the data source path.
            var loaded = LoadXml(SaveXml(page));
            Assert.Equal(new RectangleF(0, 0, 8, 6), loaded.BoundRectangle);
            Assert.Equal(2, loaded.VdpPageTemplate.HeadModules.Count);
            Assert.Equal(3, loaded.VdpPageTemplate.Panels[0].Y);
            Assert.Equal(90, loaded.RipParam.PageRotateAngle);
            Assert.Equal("K", loaded.RipParam.ChannelVariableDots[0].Name);
            Assert.Equal(png, loaded.background_img_file);
            Assert.Equal(ContentAlignment.BottomLeft, loaded.BKAlignment);
            Assert.Equal(StretchType.Uniform, loaded.Stretch);
            Assert.Equal(TextRenderMode.Tokened, loaded.TextMode);
            Assert.Equal("data.csv", loaded.PrimaryDataSource.DataPath);

            // an object of a type from another assembly reads back
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb))
            {
                // Size lives in System.Drawing, so reading it back depends on the
                // assembly-qualified Type attribute.
                StaticRWXmlFunc.WriteObject(writer, "Size", new Size(3, 4));
            }
            using (XmlReader reader = XmlReader.Create(new StringReader(sb.ToString())))
            {
                reader.MoveToContent();
                Assert.Equal(new Size(3, 4), StaticRWXmlFunc.ReadObject(reader));
            }
        }

        [Fact]
        public void Xml_MovedBackgroundIsFoundInTheJobFolder()
        {
            string png = MakePng("bk.png");
            string xml = SaveXml(MakePage(png));
            string jobDir = Path.Combine(m_dir, "moved");
            Directory.CreateDirectory(jobDir);
            // The saved path no longer exists. Loading is expected to find the file by name in the
            // folder of the new JobFullName.
            File.Move(png, Path.Combine(jobDir, "bk.png"));
            VdpConstants.JobFullName = Path.Combine(jobDir, "job.xml");

            Assert.Equal(Path.Combine(jobDir, "bk.png"), LoadXml(xml).background_img_file);
        }

        [Fact]
        public void Binary_SaveAndLoad()
        {
            string png = MakePng("bk.png");
            var page = MakePage(png);
            page.BKAlignment = ContentAlignment.TopCenter;
            page.JobName = "job-1";
            page.PrimaryDataSource.AssignDataSource("data.csv", false);

            MemoryStream ms = new MemoryStream();
            // BinaryFormatter runs the page's ISerializable path in both directions.
            new BinaryFormatter().Serialize(ms, page);
            ms.Position = 0;
            var loaded = (VdpPage)new BinaryFormatter().Deserialize(ms);

            Assert.Equal(page.BoundRectangle, loaded.BoundRectangle);
            Assert.Equal(Color.Tomato.ToArgb(), loaded.BackColor.ToArgb());
            Assert.Equal(png, loaded.background_img_file);
            Assert.Equal(ContentAlignment.TopCenter, loaded.BKAlignment);
            Assert.Equal("job-1", loaded.JobName);
            Assert.Equal(8, loaded.VdpPageTemplate.PageWidth);
            Assert.Equal(new SizeF(600, 600), loaded.RipParam.Resolution);
            Assert.Equal("data.csv", loaded.PrimaryDataSource.DataPath);

            // an older file without the output_background entry still reads the later fields
            var all = new SerializationInfo(typeof(VdpPage), new FormatterConverter());
            ((ISerializable)page).GetObjectData(all, default(StreamingContext));
            var older = new SerializationInfo(typeof(VdpPage), new FormatterConverter());
            // Copying every entry except output_background mimics a stream written before that
            // field existed.
            foreach (SerializationEntry e in all)
            {
                if (e.Name != "output_background")
                {
                    older.AddValue(e.Name, e.Value, e.ObjectType);
                }
            }
            // The deserialization constructor is non-public, so it is called through Activator
            // with NonPublic binding.
            loaded = (VdpPage)Activator.CreateInstance(typeof(VdpPage), BindingFlags.Instance | BindingFlags.NonPublic,
                                                       null, new object[] { older, default(StreamingContext) }, null);
            Assert.Equal(new SizeF(600, 600), loaded.RipParam.Resolution);
            Assert.Equal(page.Unique_Guid, loaded.Unique_Guid);
        }

        [Fact]
        public void RipChecks_ImageAndPlacement()
        {
            var page = MakePage(null);
            // A page with no background file is expected not to need ripping.
            Assert.False(page.NeedRip);

            string png = MakePng("bk.png");
            page = MakePage(png);
            Assert.True(page.NeedRip);
            Assert.Equal(192, page.Image.Width);
            // A PNG at depth 32 is expected to pass both checks at 600 dpi.
            page.VerifyBeforeRip(new SizeF(600, 600), 32, null);
            page.RippingCheck(new SizeF(600, 600), 32);
            // A 2x2 inch image centred on the 8x6 page spans (3, 2) to (5, 4). Path point 1 is
            // expected to be the (3, 4) corner in pixels.
            Assert.Equal(new RectangleF(3, 2, 2, 2), page.GetImageFactRectangle(png));
            Assert.Equal(new Point((int)(3 * GlobalVar.DpiX), (int)(4 * GlobalVar.DpiY)), page.GraphicsPath_PixelPoints[1]);
        }

        [Fact]
        public void RipChecks_RefuseUnreadableFileWrongResolutionAndDepth()
        {
            var missing = MakePage(Path.Combine(m_dir, "missing.png"));
            // When the file can't be read, both checks are expected to throw with the file name in
            // the message.
            Assert.Contains("missing.png", Assert.Throws<Exception>(() => missing.VerifyBeforeRip(new SizeF(600, 600), 2, null)).Message);
            Assert.Contains("missing.png", Assert.Throws<Exception>(() => missing.RippingCheck(new SizeF(600, 600), 2)).Message);

            // One row of 8 pixels at 2 bits fills two bytes. The 300 dpi file is expected to fail
            // at 600 dpi and pass at 300.
            var prt = MakePage(MakePrt("bk.prt", 8, 1, 300, 2, new byte[2]));
            Assert.Throws<VdpVariableImage_PRTParamMistake>(() => prt.VerifyBeforeRip(new SizeF(600, 600), 2, null));
            Assert.Contains("300*300", Assert.Throws<Exception>(() => prt.RippingCheck(new SizeF(600, 600), 2)).Message);
            prt.VerifyBeforeRip(new SizeF(300, 300), 2, null);

            var png = MakePage(MakePng("bk.png"));
            // A PNG is taken as 32-bit, so a depth of 2 is expected to be refused, with 32 in the
            // message.
            Assert.Throws<VdpVariableImage_PRTParamMistake>(() => png.VerifyBeforeRip(new SizeF(600, 600), 2, null));
            Assert.Contains("32", Assert.Throws<Exception>(() => png.RippingCheck(new SizeF(600, 600), 2)).Message);
        }

        [Fact]
        public void CalcFinalAngle_UsesTheActiveDrawingsPage()
        {
            var page = MakePage(null);
            page.RipParam.PageRotateAngle = 90;
            page.RotateAngle = 300;
            // The final angle is read through the active drawing's page, so one is set here. With
            // 300 + 90 = 390, the expected result is 30.
            VdpConstants.ActiveVdpDrawingObj = new VdpDrawing(page);
            Assert.Equal(30, page.CalcFinalAngle());
        }

        [Fact]
        public void Clone_IsIndependent()
        {
            var page = MakePage(MakePng("bk.png"));
            page.PrimaryDataSource.AssignDataSource("a.csv", false);
            Assert.NotNull(page.Image);

            // A clone is expected to leave out the parsed image and to get its own data source.
            var copy = (VdpPage)page.Clone();
            Assert.Null(copy.m_imgparser);
            copy.PrimaryDataSource.AssignDataSource("b.csv", false);
            Assert.Equal("a.csv", page.PrimaryDataSource.DataPath);
        }

        [Fact]
        public void LanguageChange_ReassignsTheDataSourceFromTheJobFolder()
        {
            var page = MakePage(null);
            // The recorded folder doesn't exist. A file of the same name sits in the job folder
            // m_dir, where the language change is expected to move the path.
            page.PrimaryDataSource.AssignDataSource(Path.Combine(m_dir, "old", "data.csv"), false);
            File.WriteAllText(Path.Combine(m_dir, "data.csv"), "a,b");

            page.Notify_UI_Language_Changed(System.Globalization.CultureInfo.InvariantCulture);
            Assert.Equal(Path.Combine(m_dir, "data.csv"), page.PrimaryDataSource.DataPath);
        }

        [Fact]
        public void TableChange_RaisesNotifyDataTableChanged()
        {
            var page = MakePage(null);
            int records = 0;
            page.NotifyDataTableChanged += (table, max_rec, changed) => records = max_rec;
            // The record count given to the panel callback is expected to reach the page's event
            // handler as max_rec.
            page.notify_table_change_by_panel(null, 7, true);
            Assert.Equal(7, records);
        }

        [Theory]
        [InlineData(StretchType.None, ContentAlignment.BottomRight, 6, 4, 2, 2)]
        [InlineData(StretchType.Fill, ContentAlignment.BottomRight, 0, 0, 8, 6)]
        [InlineData(StretchType.Uniform, ContentAlignment.MiddleRight, 2, 0, 6, 6)]
        [InlineData(StretchType.UniformToFill, ContentAlignment.TopCenter, 0, 0, 8, 8)]
        public void StretchHelper_PlacesTheImage(StretchType type, ContentAlignment align, float x, float y, float w, float h)
        {
            Assert.Equal(new RectangleF(x, y, w, h), StretchHelperFactory.create(type).calcDisplayRect(new RectangleF(0, 0, 8, 6), new SizeF(2, 2), align));
        }

        [Fact]
        public void PrtParser_ReadsPackedRowsAsGrey()
        {
            // 4 pixels of 2 bits a row: 0,1,2,3 then 3,3,3,3
            string file = MakePrt("a.prt", 4, 2, 300, 2, new byte[] { 0x1B, 0xFF });
            // The byte is split from the high bits down, giving 00 01 10 11. Grey is 255 minus 85
            // times the value, so 0 becomes 255 and 3 becomes 0.
            using (ImageParser parser = ImageParserFactory.CreateInstance(file))
            {
                parser.Parser();
                Bitmap bmp = (Bitmap)parser.Result;
                Assert.Equal(new[] { 255, 170, 85, 0 }, Enumerable.Range(0, 4).Select(x => (int)bmp.GetPixel(x, 0).R));
                Assert.Equal(0, bmp.GetPixel(0, 1).R);
                Assert.Equal(new SizeF(300, 300), parser.Resolution);
                Assert.Equal(2, parser.ColorDepth);
                // The size in inches is the pixel count divided by the resolution: 4/300 by 2/300.
                Assert.Equal(new SizeF(4 / 300f, 2 / 300f), parser.Size);
            }

            // Two rows need two bytes, and only one is written, so the parse is expected to give
            // no result.
            using (ImageParser parser = ImageParserFactory.CreateInstance(MakePrt("short.prt", 4, 2, 300, 2, new byte[1])))
            {
                parser.Parser();
                Assert.Null(parser.Result);
            }
        }

        [Fact]
        public void ImageParser_ScaleReducesResult_NotAnImageGivesNull()
        {
            using (ImageParser parser = ImageParserFactory.CreateInstance(MakePng("bk.png")))
            {
                // Scale halves the bitmap from 192 to 96 pixels, but Size stays 2x2 inches.
                parser.Scale = 0.5f;
                parser.Parser();
                Assert.Equal(96, parser.Result.Width);
                Assert.Equal(new SizeF(2, 2), parser.Size);
            }

            string text = Path.Combine(m_dir, "note.png");
            File.WriteAllText(text, "not an image");
            // A text file with a .png name is expected to give a null result rather than throw.
            using (ImageParser parser = ImageParserFactory.CreateInstance(text))
            {
                parser.Parser();
                Assert.Null(parser.Result);
            }
        }

        [Fact]
        public void EnumSelector_RoundTrip()
        {
            ComboBox combo = new ComboBox();
            combo.Items.Add("old");
            // The combo starts with a leftover item. Four items afterwards shows that
            // InitialCombox replaces it.
            EnumSelector.InitialCombox<StretchType>(combo, StringResource.str_res_manager, false, StretchType.UniformToFill);
            Assert.Equal(4, combo.Items.Count);
            Assert.Equal("Cover page", combo.SelectedItem);
            foreach (StretchType type in Enum.GetValues(typeof(StretchType)))
            {
                // Item indexes follow the enum values, and GetEnum is expected to map each display
                // text back to its value.
                combo.SelectedIndex = (int)type;
                Assert.Equal(type, EnumSelector.GetEnum<StretchType>(combo.Text, StringResource.str_res_manager));
            }
        }
    }
}
