/*
 * Spins every Ellipse placed directly in m_wndMainGrid as soon as the control is initialized. One
 * storyboard holds a rotation animation for each ellipse, and each animation starts a little later
 * than the one before it, so the ellipses turn out of step.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace C2Wpf.Controls.UserControls
{
    public partial class CtrlProgressRing : UserControl
    {
        public CtrlProgressRing()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any exception from base initialization or from starting the animation is caught and
        /// dropped, so it never leaves OnInitialized.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            try
            {
                base.OnInitialized(e);

                StartAnimation();
            }
            catch (Exception)
            {
            }
        }

        #region Methods

        private void StartAnimation()
        {
            var duration = (Duration)TimeSpan.FromSeconds(3);

            // Position of the ellipse among the grid's Ellipse children, which delays its start by
            // 150 ms per step: the fourth ellipse (t = 3) begins at 450 ms.
            int t = 0;
            Storyboard sbrd = new Storyboard();
            foreach (Ellipse el in m_wndMainGrid.Children.OfType<Ellipse>())
            {
                // A fresh RotateTransform at 0 degrees gives the animation an Angle to drive.
                el.RenderTransform = new System.Windows.Media.RotateTransform(0);

                // Each turn is a full 0 to 360 degrees over 3 seconds, repeated forever, eased in
                // and out with a quartic curve.
                var animation = new DoubleAnimation(0.0, 360.0, duration)
                                    {
                                        RepeatBehavior = RepeatBehavior.Forever,
                                        EasingFunction = new QuarticEase { EasingMode = EasingMode.EaseInOut },
                                        BeginTime = TimeSpan.FromMilliseconds(t * 150)
                                    };

                sbrd.Children.Add(animation);

                Storyboard.SetTarget(animation, el);
                Storyboard.SetTargetProperty(animation, new PropertyPath("(Rectangle.RenderTransform).(RotateTransform.Angle)"));
                t++;
            }

            sbrd.Begin();
        }

        #endregion
    }
}
