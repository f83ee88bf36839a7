/*
 * Cycles slides on a Grid stage from the template, driven by a dispatcher timer whose every tick
 * asks Show for the next index. Show wraps any index into range and puts the chosen slide on top
 * of the stage's children. It then either fades the slide in over the previous top child or swaps
 * it in at once, and removes the covered slide afterwards. UpdateTimer is the single gate for
 * running: the timer runs only when the show has been started, the control is loaded, neither
 * paused nor stopped, and there is more than one slide. The field current keeps the shown index
 * across template reapplication, and OnApplyTemplate replays that slide onto the new stage.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Dorralor.WPF.Controls.InteractionControls
{
    /// <summary>
    /// Shows its Slides one after another, moving on every SlideTransitionTimerInterval
    /// milliseconds with the SlideTransitionEffect. It starts once loaded when
    /// StartSlideShowOnceInstantiated; IsPaused holds the current slide, and IsStopped halts and
    /// returns to the first. The template's PART_Stage (a Grid) holds the slides.
    /// </summary>
    public class BinarySlideShow : Control
    {
        public static readonly DependencyProperty SlideTransitionEffectProperty =
            DependencyProperty.Register(nameof(SlideTransitionEffect), typeof(SlideTransitionEffect), typeof(BinarySlideShow), new PropertyMetadata(SlideTransitionEffect.Fade));
        public static readonly DependencyProperty SlideTransitionTimerIntervalProperty =
            DependencyProperty.Register(nameof(SlideTransitionTimerInterval), typeof(double), typeof(BinarySlideShow), new PropertyMetadata(3000.0, (o, e) => ((BinarySlideShow)o).UpdateTimer()));
        public static readonly DependencyProperty StartSlideShowOnceInstantiatedProperty =
            DependencyProperty.Register(nameof(StartSlideShowOnceInstantiated), typeof(bool), typeof(BinarySlideShow), new PropertyMetadata(true));
        public static readonly DependencyProperty IsPausedProperty =
            DependencyProperty.Register(nameof(IsPaused), typeof(bool), typeof(BinarySlideShow), new PropertyMetadata(false, (o, e) => ((BinarySlideShow)o).UpdateTimer()));
        public static readonly DependencyProperty IsStoppedProperty =
            DependencyProperty.Register(nameof(IsStopped), typeof(bool), typeof(BinarySlideShow), new PropertyMetadata(false, (o, e) => ((BinarySlideShow)o).StoppedChanged()));

        /// <summary>
        /// Ticks on the UI thread, so Show can change the stage's children directly.
        /// </summary>
        private readonly DispatcherTimer timer = new DispatcherTimer();
        private Grid stage;
        /// <summary>
        /// Index of the slide on stage. It starts at -1 so the first Show(0) is never skipped as a
        /// repeat.
        /// </summary>
        private int current = -1;
        /// <summary>
        /// Taken from StartSlideShowOnceInstantiated on load and forced true when IsStopped is
        /// cleared; UpdateTimer keeps the timer off until it is true.
        /// </summary>
        private bool started;

        static BinarySlideShow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BinarySlideShow), new FrameworkPropertyMetadata(typeof(BinarySlideShow)));
        }

        public BinarySlideShow()
        {
            // Each tick asks for the following slide, and Show wraps past the end: with 3 slides,
            // current 2 asks for 3, which becomes 0.
            timer.Tick += (s, e) => Show(current + 1);
            Loaded += (s, e) =>
            {
                // Read again on every Loaded, so a reload takes the property's value at that
                // moment.
                started = StartSlideShowOnceInstantiated;
                // After an unload at slide 2 the show goes back to the first slide; if 0 is
                // already current this does nothing.
                Show(0);
                UpdateTimer();
            };
            // Keeps ticks from firing while detached; the next Loaded restarts the timer through
            // UpdateTimer.
            Unloaded += (s, e) => timer.Stop();
        }

        public ObservableCollection<BinarySlideShowItem> Slides { get; } = new ObservableCollection<BinarySlideShowItem>();

        public SlideTransitionEffect SlideTransitionEffect { get => (SlideTransitionEffect)GetValue(SlideTransitionEffectProperty); set => SetValue(SlideTransitionEffectProperty, value); }
        public double SlideTransitionTimerInterval { get => (double)GetValue(SlideTransitionTimerIntervalProperty); set => SetValue(SlideTransitionTimerIntervalProperty, value); }
        public bool StartSlideShowOnceInstantiated { get => (bool)GetValue(StartSlideShowOnceInstantiatedProperty); set => SetValue(StartSlideShowOnceInstantiatedProperty, value); }
        public bool IsPaused { get => (bool)GetValue(IsPausedProperty); set => SetValue(IsPausedProperty, value); }
        public bool IsStopped { get => (bool)GetValue(IsStoppedProperty); set => SetValue(IsStoppedProperty, value); }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            stage = GetTemplateChild("PART_Stage") as Grid;
            // Replays the shown slide onto the new stage. current is reset first because Show
            // returns early for the index it already holds.
            if (current >= 0)
            {
                int showing = current;
                current = -1;
                Show(showing);
            }
        }

        private void StoppedChanged()
        {
            // Stopping jumps back to the first slide. Clearing the stop counts as a start even
            // when StartSlideShowOnceInstantiated was false.
            if (IsStopped)
                Show(0);
            else
                started = true;
            UpdateTimer();
        }

        private void UpdateTimer()
        {
            // Clamped to at least 100 ms, so a zero or negative interval cannot make the timer
            // fire constantly.
            timer.Interval = TimeSpan.FromMilliseconds(Math.Max(100, SlideTransitionTimerInterval));
            // With one slide there is nothing to move to, so the timer stays off.
            if (started && IsLoaded && !IsPaused && !IsStopped && Slides.Count > 1)
                timer.Start();
            else
                timer.Stop();
        }

        /// <summary>
        /// Puts the slide at index (wrapping round) on the stage, over the one before it, and
        /// fades it in with Fade; the one before leaves the stage when it is covered, unless it is
        /// the current one by then.
        /// </summary>
        private void Show(int index)
        {
            // Before the template is applied, or with no slides, nothing happens and current keeps
            // its value.
            if (stage == null || Slides.Count == 0)
                return;
            // Wraps negatives too: with 4 slides, -1 gives ((-1 % 4) + 4) % 4 = 3, and 5 gives 1.
            index = ((index % Slides.Count) + Slides.Count) % Slides.Count;
            if (index == current)
                return;
            current = index;
            var next = Slides[index];
            // The topmost child, which is the slide about to be covered.
            var previous = stage.Children.Count > 0 ? stage.Children[stage.Children.Count - 1] : null;
            // Remove then Add moves a slide still on the stage to the top rather than adding it a
            // second time.
            stage.Children.Remove(next);
            stage.Children.Add(next);
            if (SlideTransitionEffect == SlideTransitionEffect.Fade && previous != null)
            {
                // Fades from fully transparent over 700 ms. The very first slide has nothing under
                // it and skips the fade.
                var fade = new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(700));
                fade.Completed += (s, e) =>
                {
                    // A stop or a quick move may have made the covered slide current again.
                    if (previous != Slides[current])
                        stage.Children.Remove(previous);
                };
                next.BeginAnimation(OpacityProperty, fade);
            }
            else
            {
                // Clears any running fade so the fixed opacity set next takes effect.
                next.BeginAnimation(OpacityProperty, null);
                next.Opacity = 1;
                if (previous != null)
                    stage.Children.Remove(previous);
            }
        }
    }
}
