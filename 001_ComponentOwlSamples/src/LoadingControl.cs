/*
 * Shows a centred panel with an icon, a message and a progress bar while a background thread
 * creates an instance of each sample control type used as a key in a caller-owned dictionary,
 * storing each instance as that key's value. StartLoading sets the bar's range to the dictionary
 * count and starts the worker. The worker marshals every creation onto the UI thread with Invoke,
 * so each control is built on the thread that owns this control, and the bar moves forward. After
 * the last type, LoadingFinished is raised asynchronously. StartLoading reads the dictionary, so
 * it needs the constructor that takes one.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Reflection;

namespace ComponentOwl.Samples {
    [ToolboxItem(false)]
    internal sealed class LoadingControl : UserControl {
        private const string PathIconTimer = "ComponentOwl.Samples.Resources.icon-timer.png";

        /// <summary>
        /// Matches OnCreateSampleControl so that method can send itself to the UI thread through
        /// Invoke.
        /// </summary>
        private delegate ISampleControl CreateSampleControlDelegate(Type sampleControlType, int controlsCreated);
        
        /// <summary>
        /// Shared with the caller: the keys are read and the values are replaced in place.
        /// </summary>
        private readonly Dictionary<Type, ISampleControl> sampleControls;
        private Thread loadingThread;

        private IContainer components;
        private ProgressBar progressBar;
        private Label label1;
        private PictureBox pictureBox;
        private Panel panel;

        public event EventHandler LoadingFinished;

        public LoadingControl() {
            InitializeComponent();
        }
        public LoadingControl(Dictionary<Type, ISampleControl> sampleControls) {
            this.sampleControls = sampleControls;
            InitializeComponent();
            // The icon is read from a resource embedded in this assembly.
            pictureBox.Image = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(PathIconTimer));
            Font = WinFormsUtils.CreateFont();
        }

        public void StartLoading() {
            progressBar.Minimum = 0;
            progressBar.Maximum = sampleControls.Count;
            progressBar.Value = 0;
            loadingThread = new Thread(LoadSampleControlsBackground);
            loadingThread.IsBackground = true;
            loadingThread.Priority = ThreadPriority.BelowNormal;
            // Runs the window messages already queued on the calling thread, such as pending
            // paints, before the worker starts.
            Application.DoEvents();
            loadingThread.Start();
        }
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            // Halving the spare space centres the panel: a 400x300 client and the 208x104 panel
            // give (96, 98).
            panel.Location = new Point((ClientSize.Width - panel.Width) >> 1, (ClientSize.Height - panel.Height) >> 1);
        }

        private void LoadSampleControlsBackground() {
            Type[] sampleControlTypes = new Type[sampleControls.Count];
            // The loop writes to the dictionary, so it walks a copied key array instead of the
            // live key collection.
            sampleControls.Keys.CopyTo(sampleControlTypes, 0);
            for (int i = 0; i < sampleControlTypes.Length; i++) {
                Type sampleControlType = sampleControlTypes[i];
                // i counts the controls already created. With three types the bar reaches 1, 2 and
                // 3, which equals Maximum.
                sampleControls[sampleControlType] = OnCreateSampleControl(sampleControlType, i);
            }
            OnLoadingFinished();
        }
        private ISampleControl OnCreateSampleControl(Type sampleControlType, int controlsCreated) {
            if (InvokeRequired) {
                // Invoke is synchronous. The worker waits until the UI thread has created the
                // instance, then returns it.
                return (ISampleControl)Invoke(new CreateSampleControlDelegate(OnCreateSampleControl), new object[] { sampleControlType, controlsCreated });
            }
            ISampleControl sampleControl = (ISampleControl)Activator.CreateInstance(sampleControlType);
            // Because controlsCreated is below Count, the value never exceeds Maximum.
            progressBar.Value = controlsCreated + 1;
            return sampleControl;
        }
        private void OnLoadingFinished() {
            if (InvokeRequired) {
                // BeginInvoke does not wait, so the worker thread can end while subscribers run on
                // the UI thread.
                BeginInvoke(LoadingFinished, this, EventArgs.Empty);
                return;
            }
            LoadingFinished(this, EventArgs.Empty);
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        private void InitializeComponent() {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(8, 72);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(192, 23);
            this.progressBar.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(64, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 48);
            this.label1.TabIndex = 4;
            this.label1.Text = "Loading samples,\r\nplease wait...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(16, 8);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(48, 48);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox.TabIndex = 3;
            this.pictureBox.TabStop = false;
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.SystemColors.Control;
            this.panel.Controls.Add(this.pictureBox);
            this.panel.Controls.Add(this.progressBar);
            this.panel.Controls.Add(this.label1);
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(208, 104);
            this.panel.TabIndex = 6;
            // 
            // LoadingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel);
            this.Name = "LoadingControl";
            this.Size = new System.Drawing.Size(208, 104);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
