/*
 * Builds a ModulesController on a ChamForm's back panel and uses the sample modules to check which
 * modules the front page ribbon lists and how a launched module opens and closes. The second fact
 * checks that a library whose types cannot load leaves that list unchanged.
 */
namespace Caldalix.Host.SuiteManager.Tests
{
    using System.CodeDom.Compiler;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using Caldalix.Suite;
    using Caldalix.Suite.Admin;
    using Caldalix.UI;
    using Microsoft.CSharp;
    using Xunit;

    public class ModulesControllerTests
    {
        [Fact]
        public void RibbonLaunchesAModuleThatClosesOnlyWhenItAgrees()
        {
            using (ChamForm form = new ChamForm())
            {
                new ModulesController(form.BackPanel);
                form.Show();
                // The front page panel sits at index 0 and the module panel at index 1, with the
                // ribbon as the first control on the front page.
                Control frontPagePanel = form.BackPanel.Controls[0];
                Control modulePanel = form.BackPanel.Controls[1];
                ChamRibbon ribbon = (ChamRibbon)frontPagePanel.Controls[0];
                // Session (DisplayOrder 10) comes before Notes (20), and UnavailableModule is left
                // out because its IsAvailable is false, even though its DisplayOrder of 5 is the
                // lowest.
                Assert.Equal(new[] { "Session", "Notes" }, ribbon.Items.Select(item => item.Text));
                Assert.Equal(new[] { "System", "Data" }, ribbon.Items.Select(item => item.GroupName));

                ribbon.Controls.OfType<Button>().Single(button => button.Text == "Notes").PerformClick();
                ModuleMainDocklet docklet = modulePanel.Controls.OfType<ModuleMainDocklet>().Single();
                Assert.Equal("Notes", ((BaseAdminModule)docklet.AdminModule).Caption);
                Assert.Equal("Home » Notes", modulePanel.Controls.OfType<LinkLabel>().Single().Text);
                Assert.True(modulePanel.Visible);
                Assert.False(frontPagePanel.Visible);

                Button closeButton = modulePanel.Controls.OfType<ChamButton>().Single();
                // Unsaved text makes NotesModule.CanClose false, so pressing close leaves the
                // docklet in the module panel.
                docklet.Controls["notesTextBox"].Text = "unsaved";
                closeButton.PerformClick();
                Assert.Same(modulePanel, docklet.Parent);
                Assert.True(modulePanel.Visible);

                // Resetting the flag first shows that the Save click itself sets it.
                SessionState.GetInstance().SessionDataChanged = false;
                ((Button)docklet.Controls["saveButton"]).PerformClick();
                Assert.True(SessionState.GetInstance().SessionDataChanged);
                closeButton.PerformClick();
                Assert.Null(docklet.Parent);
                Assert.True(frontPagePanel.Visible);
                Assert.False(modulePanel.Visible);
            }
        }

        [Fact]
        public void RibbonSkipsALibraryWhoseTypesCannotLoad()
        {
            // Broken.dll is placed beside the executable and derives from a class in
            // MissingBase.dll, which is kept in the temp folder, outside the folders searched for
            // it, so Broken's types cannot load.
            string missingBase = Path.Combine(Path.GetTempPath(), "MissingBase.dll");
            string broken = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Caldalix.Suite.Admin.Broken.dll");
            using (CSharpCodeProvider compiler = new CSharpCodeProvider())
            {
                Assert.Empty(compiler.CompileAssemblyFromSource(
                    new CompilerParameters(new string[0], missingBase), "public class MissingBase {}").Errors);
                Assert.Empty(compiler.CompileAssemblyFromSource(
                    new CompilerParameters(new[] { missingBase }, broken), "public class Broken : MissingBase {}").Errors);
            }
            try
            {
                using (ChamForm form = new ChamForm())
                {
                    new ModulesController(form.BackPanel);
                    ChamRibbon ribbon = (ChamRibbon)form.BackPanel.Controls[0].Controls[0];
                    Assert.Equal(new[] { "Session", "Notes" }, ribbon.Items.Select(item => item.Text));
                }
            }
            finally
            {
                // Both libraries are deleted even when an assertion fails, so no later run finds
                // the broken one beside the executable.
                File.Delete(broken);
                File.Delete(missingBase);
            }
        }
    }
}
