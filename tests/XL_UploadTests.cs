/*
 * Tests drive XL_Upload through IXL_Upload, as a caller would, and drive frmAuthenticator
 * directly. The extraction test reads drawing.dxf from the test's base directory, writes XML to a
 * temporary file and compares the root element as one unformatted string. The dialog tests close
 * or end the modal form from a WinForms timer tick, since the form's modal loop blocks the test
 * thread until then.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
            // A fresh Guid name keeps this run from reading or overwriting another run's output.
            string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

            IXL_Upload upload = new XL_Upload();
            Assert.Equal(output, upload.ExtractAttributes(drawing, output));
            // Each INSERT gives its own Block with its layout name, and GRID has no attributes, so
            // its Insert element is empty.
            Assert.Equal("<Drawing><Attributes>"
                + "<Block><LayoutName name=\"Model\" /><Insert name=\"TITLE\">"
                + "<Attribute><AttributeTag>DWGNO</AttributeTag><AttributeValue>A-101</AttributeValue></Attribute>"
                + "<Attribute><AttributeTag>REV</AttributeTag><AttributeValue>C</AttributeValue></Attribute></Insert></Block>"
                + "<Block><LayoutName name=\"Layout1\" /><Insert name=\"GRID\" /></Block>"
                + "</Attributes></Drawing>", XDocument.Load(output).Root.ToString(SaveOptions.DisableFormatting));
            File.Delete(output);
        }

        [Fact]
        public void SSOAuthenticateReturnsEmptyWhenDialogIsClosed()
        {
            // The tick is dispatched by the message loop that the modal dialog runs, so it fires
            // while SSOAuthenticate is still waiting.
            Timer timer = new Timer { Interval = 500 };
            timer.Tick += (sender, e) =>
            {
                // Stopping first keeps the tick from firing again once the form is gone.
                timer.Stop();
                // Single throws unless exactly one authenticator is open, so the test also fails
                // if the dialog never opened.
                Application.OpenForms.OfType<frmAuthenticator>().Single().Close();
            };
            timer.Start();

            Assert.Equal("", new XL_Upload().SSOAuthenticate("https://sso.example.test/token"));
        }

        [Fact]
        public void DocumentCompletedEndsDialogOnlyAtStartupUrl()
        {
            frmAuthenticator form = new frmAuthenticator { StartupUrl = "https://SSO.example.test/token" };
            // The browser is a private field, and its event raisers are protected, so both are
            // reached by reflection.
            object browser = typeof(frmAuthenticator).GetField("webTeamBinderSSO", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            MethodInfo onNavigated = typeof(WebBrowser).GetMethod("OnNavigated", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo onDocumentCompleted = typeof(WebBrowser).GetMethod("OnDocumentCompleted", BindingFlags.NonPublic | BindingFlags.Instance);
            // Abort is never set by the form, so if the tick fails to run these lines, the None
            // asserts fail.
            DialogResult afterNavigated = DialogResult.Abort, afterRedirect = DialogResult.Abort;
            Timer timer = new Timer { Interval = 500 };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                // Navigated comes while the page is still loading, so it must not end the dialog.
                onNavigated.Invoke(browser, new object[] { new WebBrowserNavigatedEventArgs(new Uri(form.StartupUrl)) });
                afterNavigated = form.DialogResult;
                // A finished load at another URL must leave the dialog open too.
                onDocumentCompleted.Invoke(browser, new object[] { new WebBrowserDocumentCompletedEventArgs(new Uri("https://sso.example.test/login")) });
                afterRedirect = form.DialogResult;
                // The browser reports the url with a lower-case host.
                onDocumentCompleted.Invoke(browser, new object[] { new WebBrowserDocumentCompletedEventArgs(new Uri(form.StartupUrl)) });
                // Closing here lets ShowDialog return, so a form that failed to end itself fails
                // the assert instead of hanging.
                if (form.DialogResult != DialogResult.OK)
                {
                    form.Close();
                }
            };
            timer.Start();

            Assert.Equal(DialogResult.OK, form.ShowDialog());
            // Mono's browsers share one engine flag that any browser's Dispose clears; disposing this one now keeps
            // its finalizer from clearing it under the next test's browser, whose Navigate would then throw.
            form.Dispose();
            Assert.Equal(DialogResult.None, afterNavigated);
            Assert.Equal(DialogResult.None, afterRedirect);
        }
    }
}
