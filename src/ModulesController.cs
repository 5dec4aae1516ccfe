/*
 * Drives the admin area inside a host control. One panel holds a ribbon listing the admin modules
 * found in plugin assemblies beside the executable. A second panel shows one launched module under
 * a "Home" breadcrumb and a close button. Launch switches between the two panels, first asking any
 * open module's CanClose and stopping if it refuses. The breadcrumb, the close button and a ribbon
 * item all end in Launch, with null meaning the home page. The breadcrumb font follows the
 * container's font.
 */
namespace Caldalix.Host.SuiteManager
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    using Caldalix.Suite.Admin;
    using Caldalix.UI;

    public class ModulesController : ISMToolBarDockSite
    {
        /// <summary>
        /// Width and height of the square close button, in pixels. The button is also placed this
        /// far in from the panel's right edge.
        /// </summary>
        private const int closeButtonDimension = 20;

        private ChamLinkLabel breadcrumbLinkLabel;
        private Control container;
        private ChamButton closeButton;
        private ChamPanel frontPagePanel;
        private ChamPanel modulePanel;
        private ChamRibbon ribbon;
        private ChamToolTip toolTip;
        /// <summary>
        /// Holds the namespace of the launched object's type, or "" while the home page shows.
        /// </summary>
        public string currentModuleName;


        public ModulesController(Control container)
        {
            using (TraceUtil.TraceMethod(container))
            {
                Exceptions.ThrowIfNull(container, "container");

                this.container = container;

                // Build must come first, because RefreshBreadcrumbFont reads the modulePanel and
                // breadcrumb label that Build creates.
                Build();
                RefreshBreadcrumbFont();
            }
        }

        private void breadcrumbLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (TraceUtil.TraceMethod(sender, e))
            {
                // Clicking "Home" does the same as the close button: it calls Launch(null), which
                // still asks the open module whether it can close.
                closeButton_Click(this.closeButton, EventArgs.Empty);
            }
        }

        private void Build()
        {

            // Layout is suspended while both panels are assembled, and resumed in reverse order at
            // the end of Build.
            this.container.SuspendLayout();

            // creates the panel that shows all the modules
            this.frontPagePanel = new ChamPanel();
            this.frontPagePanel.SuspendLayout();
            this.frontPagePanel.Dock = DockStyle.Fill;
            this.frontPagePanel.DockPadding.All = 4;
            // Both panels start hidden. The closing Launch(null) makes the front page visible.
            this.frontPagePanel.Visible = false;

            // creates the panel that shows each module
            this.modulePanel = new ChamPanel();
            this.modulePanel.SuspendLayout();

            this.ribbon = new ChamRibbon();
            this.ribbon.BackgroundStyle = ChamControlBackgroundStyle.Panel;
            this.ribbon.Dock = DockStyle.Fill;
            this.ribbon.ItemClick += new EventHandler<ChamRibbonEventArgs>(this.ribbon_ItemClick);

            this.frontPagePanel.Controls.Add(this.ribbon);
            this.modulePanel.Dock = DockStyle.Fill;

            this.breadcrumbLinkLabel = new ChamLinkLabel();
            this.breadcrumbLinkLabel.AutoSize = true;
            this.breadcrumbLinkLabel.Dock = DockStyle.Top;
            this.breadcrumbLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
            // The link spans characters 0 to 3, which is exactly "Home". When the text becomes
            // "Home » X", only "Home" stays clickable.
            this.breadcrumbLinkLabel.Links.Add(0, 4);
            this.breadcrumbLinkLabel.Name = "breadcrumbLinkLabel";
            this.breadcrumbLinkLabel.Text = "Home";
            this.breadcrumbLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.breadcrumbLinkLabel_LinkClicked);
            this.modulePanel.Controls.Add(this.breadcrumbLinkLabel);
            this.modulePanel.Visible = false;

            this.closeButton = new ChamButton();
            this.closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
             //#4895 ** 015 Breadcrumb button background color applied to close button on module panel
            this.closeButton.BackColor =System.Drawing.Color.Transparent;
            // The position is taken from modulePanel's width at this point. The Top|Right anchor
            // then keeps the button at the right edge as the panel resizes.
            this.closeButton.Location = new Point(this.modulePanel.ClientRectangle.Width - closeButtonDimension, 0);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(closeButtonDimension, closeButtonDimension);
            this.closeButton.Text = "×";
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            this.modulePanel.Controls.Add(this.closeButton);

            this.toolTip = new ChamToolTip();

            // The ribbon is filled before the panels join the container.
            this.RebuildModules();

            this.container.Controls.Add(this.frontPagePanel);
            this.container.Controls.Add(this.modulePanel);
            //
            // container
            //
            this.container.FontChanged += new EventHandler(container_FontChanged);

            this.modulePanel.ResumeLayout();
            this.frontPagePanel.ResumeLayout();

            this.container.ResumeLayout();

            // Starts on the home page.
            this.Launch(null);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            using (TraceUtil.TraceMethod(sender, e))
            {
                this.Launch(null);
            }
        }

        private void container_FontChanged(object sender, EventArgs e)
        {
            this.RefreshBreadcrumbFont();
        }

         //#4895 ** 015 The Admin Main Panel
        private ModuleMainDocklet GetCurrentModuleDocklet()
        {
            // Returns the first ModuleMainDocklet among modulePanel's children, or null when no
            // module is open.
            foreach(Control control in this.modulePanel.Controls)
            {
                if (control is ModuleMainDocklet)
                {
                    return control as ModuleMainDocklet;
                }
            }
            return null;
        }

        public void Launch(ISMToolBarObject launchObj)
        {

            IStatusService statusService;
            ModuleMainDocklet currentModuleDocklet;

            // Application.UseWaitCursor is set to true for the whole call, with DoEvents as the
            // invoker. The rollback object is disposed on every exit, including the early return
            // when a module refuses to close.
            using (PropertyRollback propertyRollback = new PropertyRollback(typeof(Application), "UseWaitCursor",
                true, new MethodInvoker(Application.DoEvents)))
            {
                //#5311 ** 021
                statusService = this.GetStatusService();
                if (statusService != null)
                {
                    statusService.ClearStatusText();
                } 

                currentModuleDocklet = this.GetCurrentModuleDocklet();

                if (currentModuleDocklet != null)
                {
                    // A docklet without an AdminModule, or one whose CanClose returns false,
                    // aborts the call. Nothing changes, whether the request was Home or another
                    // module.
                    if (currentModuleDocklet.AdminModule != null && currentModuleDocklet.AdminModule.CanClose())
                    {
                        breadcrumbLinkLabel.Text = "Home";

                        // The docklet is taken off the panel before it is told it has closed.
                        modulePanel.Controls.Remove(currentModuleDocklet);
                        currentModuleDocklet.PerformModuleClosed(EventArgs.Empty);
                    }
                    else
                    {
                        return;
                    }
                }

                if (launchObj == null)
                {
                    frontPagePanel.Visible = true;
                    modulePanel.Visible = false;
                    ribbon.Focus();
                    // This is also the result when the launched object fails, as below.
                    this.currentModuleName = "";
                }
                else
                {
                    //#4895 ** 015 Admin Module Breadcrumb
                    this.breadcrumbLinkLabel.Text = "Home » " + launchObj.Caption;
                    // The tooltip is cleared before the new caption is set.
                    this.toolTip.SetToolTip(this.closeButton, null);
                    this.toolTip.SetToolTip(this.closeButton, "Close " + launchObj.Caption);

                    // The launch object fills modulePanel itself. A false result sends the view
                    // back to the home page.
                    if (!launchObj.Launch(modulePanel))
                    {
                        frontPagePanel.Visible = true;
                        modulePanel.Visible = false;
                        ribbon.Focus();
                        this.currentModuleName = "";
                    }
                    else
                    {                   
                        this.currentModuleName = launchObj.GetType().Namespace;
                        frontPagePanel.Visible = false;
                        modulePanel.Visible = true;

                        // Focus goes to the first control after the close button in tab order,
                        // which is normally the launched module's content.
                        Control nextControl = modulePanel.GetNextControl(this.closeButton, true);
                        if (nextControl != null)
                        {
                            nextControl.Focus();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Clears and refills the ribbon from the Caldalix.Suite.Admin.*.dll assemblies in the
        /// executable's folder. A file that fails to load, or whose types fail to load, is skipped.
        /// Every type that implements IAdminModule, other than the two base types, is created, and
        /// only modules with IsAvailable set are listed.
        /// </summary>
        public void RebuildModules()
        {
            // Clears the ribbon and rebuilds it from scratch, so the call can be repeated.
            using (TraceUtil.TraceMethod())
            {
                //#2941 ** 007 dynamically find admin modules following the pattern Caldalix.Suite.Admin.

                ribbon.Items.Clear();

                string thisExePath = Application.ExecutablePath;
                string thisMainPath = Path.GetDirectoryName(thisExePath);
                // Only the executable's own folder is searched, not its subfolders.
                string[] suiteFiles = Directory.GetFiles(thisMainPath);

                ArrayList adminCodePlugins = new ArrayList();
                for (int i = 0; i < suiteFiles.Length; ++i)
                {
                    string suiteFile = suiteFiles[i];

                    //#5474 ** 019
                    if (Path.GetFileName(suiteFile).StartsWith("Caldalix.Suite.Admin.") && suiteFile.EndsWith(".dll"))
                    {
                        Assembly adminAssembly = null;
                        Type[] pluginTypes;
                        try
                        {
                            // A load or GetTypes failure skips the whole file, so none of its
                            // modules appear.
                            adminAssembly = Assembly.LoadFile(suiteFile);
                            pluginTypes = adminAssembly.GetTypes();
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        foreach (Type pluginType in pluginTypes)
                        {
                            if (pluginType != typeof(IAdminModule) && pluginType != typeof(BaseAdminModule) &&
                                typeof(IAdminModule).IsAssignableFrom(pluginType))
                            {
                                // Each qualifying type is created with no arguments through
                                // GenericFactory. Unavailable modules are created but not listed.
                                IAdminModule adminModule = (IAdminModule)GenericFactory.Create(pluginType, null);
                                if (adminModule.IsAvailable)
                                {
                                    adminCodePlugins.Add(adminModule);
                                }
                            }
                        }
                    }
                }

                BaseAdminModule[] adminCodePluginsArray = new BaseAdminModule[adminCodePlugins.Count];
                for (int k = 0; k < adminCodePlugins.Count; ++k)
                {
                    // Every listed module is cast to BaseAdminModule, which supplies DisplayOrder,
                    // Category and Icon.
                    adminCodePluginsArray[k] = (BaseAdminModule)adminCodePlugins[k];
                }

                int[] displayOrders = new int[adminCodePluginsArray.Length];
                for (int i = 0; i < adminCodePluginsArray.Length; ++i)
                {
                    displayOrders[i] = adminCodePluginsArray[i].DisplayOrder;
                }
                // Sorts the modules by DisplayOrder in ascending order, using displayOrders as the
                // keys. Orders [3, 1, 2] list as 1, 2, 3. Array.Sort is not stable, so modules
                // with equal orders may appear in any order.
                Array.Sort(displayOrders, adminCodePluginsArray);

                foreach (var adminModule in adminCodePluginsArray)
                {
                    var ribbonItem = new ChamRibbonItem();
                    ribbonItem.GroupName = adminModule.Category;
                    ribbonItem.Icon = adminModule.Icon;
                    // ribbon_ItemClick reads Tag back as an ISMToolBarObject. A module that
                    // doesn't implement it gives null, which takes the view home.
                    ribbonItem.Tag = adminModule;
                    ribbonItem.Text = adminModule.Caption;
                    ribbon.Items.Add(ribbonItem);
                }
            }

        }

        private void RefreshBreadcrumbFont()
        {
            // The breadcrumb is 10% larger than modulePanel's font and bold. An 8 pt font gives
            // 8.8 pt.
            breadcrumbLinkLabel.Font = new Font(this.modulePanel.Font.FontFamily,
                this.modulePanel.Font.Size * 1.1f, FontStyle.Bold);
        }

        private void ribbon_ItemClick(object sender, ChamRibbonEventArgs e)
        {
            // Clicks are routed into Launch, so the open module's CanClose check applies here as
            // well.
            this.Launch(e.RibbonItem.Tag as ISMToolBarObject);

        }

        private IStatusService GetStatusService()
        {
            // FindForm walks up the parents. The result is null when the container isn't on a
            // ChamForm, and Launch then skips clearing the status.
            ChamForm chamForm = this.container.FindForm() as ChamForm;
            if (chamForm == null)
            {
                return null;
            }

            var serviceContainer = chamForm.ServiceContainer;
            return (IStatusService)serviceContainer.GetService(typeof(IStatusService));
        }

    }
}
