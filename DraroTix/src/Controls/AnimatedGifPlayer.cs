/*
 * Renders each frame of a multi-frame image into its own bitmap, scaled to the PictureBox client
 * size. It swaps those bitmaps into the PictureBox on a timer, picking the frame from a stopwatch.
 * Start builds or reuses the frames and subscribes to VisibleChanged and ParentChanged on the
 * target and each ancestor. Those events pause the loop while the target is hidden or off a form,
 * and resume it when it returns. Each tick and each ancestor event checks by reference that the
 * PictureBox still shows the current frame; Stop abandons playback once another image has been
 * assigned. Disposing the target disposes the player.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DraroTix.Controls
{
    // A context-switched picturebox cannot be startd when switching back to "animated gif" view,
    // so we build pre-composited frames and toggle them on a timer once the context-switch has settled
    internal sealed class AnimatedGifPlayer : IDisposable
    {
        /// <summary>
        /// GDI+ property id holding one 4-byte delay per frame, read by ReadFrameDelays.
        /// </summary>
        const int PropertyTagFrameDelay = 0x5100;

        // GIF delays are stored in 1/100s
        const int FrameDelayUnitMs = 10;
        /// <summary>
        /// Used for frames whose delay is missing, zero or negative.
        /// </summary>
        const int DefaultFrameDelayMs = 100;

        // WinForms timers are unreliable below ~10ms
        const int MinTimerIntervalMs = 10;

        readonly PictureBox mTarget;
        /// <summary>
        /// Called on every frame build, including rebuilds after a resize; the player never
        /// disposes the image it returns.
        /// </summary>
        readonly Func<Image> mSourceProvider;
        readonly Timer mTimer = new Timer();
        readonly Stopwatch mClock = new Stopwatch();
        /// <summary>
        /// The target plus its parent chain as of the last WatchAncestors call, kept so exactly
        /// these handlers can be removed.
        /// </summary>
        readonly System.Collections.Generic.List<Control> mWatchedAncestors = new System.Collections.Generic.List<Control>();

        /// <summary>
        /// Frames, start offsets, loop length and rendered size are set together by EnsureFrames
        /// and cleared together by DisposeFrames.
        /// </summary>
        Bitmap[] mFrames;
        /// <summary>
        /// Start offset in ms of each frame within one loop, ascending from 0.
        /// </summary>
        int[] mFrameStartMs;
        int mLoopDurationMs;
        /// <summary>
        /// Client size the frames were drawn at; a different size triggers a rebuild.
        /// </summary>
        Size mRenderedSize = Size.Empty;
        /// <summary>
        /// Index of the frame last assigned to the target, or -1 when none of our frames is shown,
        /// which makes ShowsOwnFrame false.
        /// </summary>
        int mCurrentFrame = -1;
        /// <summary>
        /// Sticky once a build fails; Start then returns false without parsing again.
        /// </summary>
        bool mUnplayable;
        bool mDisposed;

        public AnimatedGifPlayer(PictureBox target, Func<Image> sourceProvider)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
            if (sourceProvider == null)
                throw new ArgumentNullException(nameof(sourceProvider));

            mTarget = target;
            mSourceProvider = sourceProvider;
            mTimer.Tick += OnTick;
            // Tying the player's lifetime to the PictureBox: its disposal disposes the player.
            mTarget.Disposed += OnTargetDisposed;
        }

        public bool IsPlaying => mTimer.Enabled;

        // Returns true when playback is active afterwards.
        // False means the caller should leave the image to the framework's own animator.
        public bool Start()
        {
            if (mDisposed || mTarget.IsDisposed)
                return false;
            if (!EnsureFrames())
                return false;

            // Already animating our own frames - don't restart the loop on every display pass
            if (IsPlaying && ShowsOwnFrame())
                return true;

            // Fresh start: show frame 0 and measure loop time from now.
            mCurrentFrame = 0;
            mTarget.Image = mFrames[0];
            mClock.Restart();
            // Subscribing before the visibility check lets a view that is currently hidden start
            // the loop later through OnAncestorLifecycleChanged.
            WatchAncestors();

            // When the target is hidden or not on a form, the method still returns true, with the
            // first frame set and the timer off.
            if (ShouldRun())
                mTimer.Start();

            return true;
        }

        public void Stop()
        {
            mTimer.Stop();
            mClock.Reset();
            // Unlike Pause, this discards the loop position, and -1 makes ShowsOwnFrame false, so
            // neither ticks nor ancestor events resume playback until Start runs again; frames and
            // subscriptions are kept.
            mCurrentFrame = -1;
        }

        bool ShouldRun()
        {
            // Control.Visible is false when any parent is hidden, and FindForm is null while the
            // chain is detached from a form.
            return !mDisposed && !mTarget.IsDisposed && mTarget.Visible && mTarget.FindForm() != null;
        }

        void WatchAncestors()
        {
            // Clearing first keeps a repeated call from adding a second handler to controls
            // already watched.
            UnwatchAncestors();
            for ( Control c = mTarget; c != null; c = c.Parent )
            {
                c.VisibleChanged += OnAncestorLifecycleChanged;
                // ParentChanged matters because re-parenting replaces the chain that Visible
                // depends on.
                c.ParentChanged += OnAncestorLifecycleChanged;
                mWatchedAncestors.Add( c );
            }
        }

        void UnwatchAncestors()
        {
            foreach ( Control c in mWatchedAncestors )
            {
                c.VisibleChanged -= OnAncestorLifecycleChanged;
                c.ParentChanged -= OnAncestorLifecycleChanged;
            }
            mWatchedAncestors.Clear();
        }

        void Pause()
        {
            mTimer.Stop();
            // Stopping rather than resetting the clock keeps elapsed time, so resuming continues
            // from the same point in the loop.
            mClock.Stop();
        }

        // Keeps the loop parked while the view hosting the picturebox is switched out,
        // and resumes it exactly once when the view comes back.
        void OnAncestorLifecycleChanged( object sender, EventArgs e )
        {
            if ( mDisposed )
                return;

            // The parent chain may have just changed, so subscriptions are rebuilt on every event.
            WatchAncestors();

            if ( !ShouldRun() )
            {
                Pause();
                return;
            }

            if ( !ShowsOwnFrame() )
            {
                // The image converged away from our frame (the original gif) - give up so we
                // stop fighting it. The caller re-evaluates when the view is switched again.
                Stop();
                return;
            }

            // Guarded so a repeated event does not restart a running timer.
            if ( !IsPlaying )
            {
                mClock.Start();
                mTimer.Start();
            }
        }

        public void Dispose()
        {
            // Repeat calls, including the one from OnTargetDisposed, return here.
            if (mDisposed)
                return;
            mDisposed = true;

            mTarget.Disposed -= OnTargetDisposed;
            UnwatchAncestors();
            mTimer.Tick -= OnTick;
            mTimer.Stop();
            mTimer.Dispose();
            mClock.Reset();

            // Clearing the image only when it is still one of our bitmaps keeps the PictureBox
            // from holding a disposed bitmap, and leaves any image set by others alone.
            if (!mTarget.IsDisposed && ShowsOwnFrame())
                mTarget.Image = null;

            DisposeFrames();
        }

        void OnTargetDisposed( object sender, EventArgs e )
        {
            Dispose();
        }

        void OnTick( object sender, EventArgs e )
        {
            // If another image was assigned or the control is gone, playback stops for good rather
            // than overwriting that image.
            if ( mTarget.IsDisposed || !ShowsOwnFrame() )
            {
                Stop();
                return;
            }

            if ( !ShouldRun() )
            {
                Pause();
                return;
            }

            // The frame comes from elapsed time, not a tick count, so late or skipped ticks do not
            // slow the animation.
            int frame = FrameAt(mClock.ElapsedMilliseconds);
            // Assigning Image only on change avoids repainting on ticks that fall within the same
            // frame.
            if (frame == mCurrentFrame)
                return;

            mCurrentFrame = frame;
            mTarget.Image = mFrames[frame];
        }

        // Someone else (the designer path or the framework's GIF animator) took over the image
        bool ShowsOwnFrame()
        {
            return mFrames != null
                && mCurrentFrame >= 0 && mCurrentFrame < mFrames.Length
                && ReferenceEquals(mTarget.Image, mFrames[mCurrentFrame]);
        }

        // mFrameStartMs is ascending, so the current frame is the last frame whose start has been reached
        int FrameAt( long elapsedMs )
        {
            // mLoopDurationMs is above zero here because TryBuildFrames rejects a zero total.
            int t = (int)(elapsedMs % mLoopDurationMs);
            int idx = Array.BinarySearch(mFrameStartMs, t);
            // A miss returns the complement of the insertion point; one less is the last start at
            // or below t. Example: starts {0,100,250}, loop 300, elapsed 1170 gives t = 270,
            // insertion point 3, frame 2; elapsed 100 matches exactly and gives frame 1.
            if (idx < 0)
                idx = ~idx - 1;
            return idx >= 0 ? idx : 0;
        }

        bool EnsureFrames()
        {
            if (mUnplayable)
                return false;

            Size size = mTarget.ClientSize;
            // A zero-size client cannot be drawn into; this returns false without marking the gif
            // unplayable, so a later Start can retry once the control is laid out.
            if (size.Width <= 0 || size.Height <= 0)
                return false;

            if (mFrames != null && mRenderedSize == size)
                return true;

            // New frames are built before the old ones are disposed, so a failed rebuild returns
            // with the previous frames still allocated.
            if (!TryBuildFrames(size, out var frames, out var startMs, out var loopMs))
            {
                // Parsing is expensive - never retry for the same gif
                mUnplayable = true;
                return false;
            }

            DisposeFrames();
            mFrames = frames;
            mFrameStartMs = startMs;
            mLoopDurationMs = loopMs;
            mRenderedSize = size;
            mTimer.Interval = TimerIntervalFor(startMs, loopMs);
            return true;
        }

        bool TryBuildFrames( Size size, out Bitmap[] frames, out int[] frameStartMs, out int loopDurationMs )
        {
            frames = null;
            frameStartMs = null;
            loopDurationMs = 0;

            Bitmap[] built = null;
            try
            {
                Image source = mSourceProvider();
                if (source == null)
                    return false;

                // Only the first frame dimension is used.
                var dimension = new FrameDimension(source.FrameDimensionsList[0]);
                int count = source.GetFrameCount(dimension);
                // A still image or single-frame gif has nothing to animate, so it is reported as
                // unplayable.
                if (count <= 1)
                    return false;

                int[] delays = ReadFrameDelays(source, count);
                var starts = new int[count];
                int total = 0;

                built = new Bitmap[count];
                using ( var attributes = new ImageAttributes() )
                {
                    // Anything blending with neighbours at the border samples the next frame,
                    // so different frames show different ribbons.
                    attributes.SetWrapMode( WrapMode.TileFlipXY );

                    // Each frame is stretched over the whole client area; the source aspect ratio
                    // is not kept.
                    var destination = new Rectangle(Point.Empty, size);
                    for (int i = 0; i < count; i++)
                    {
                        // Changes the source image's active frame; after the loop it is left on
                        // the last one.
                        source.SelectActiveFrame(dimension, i);

                        var frame = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
                        using ( Graphics g = Graphics.FromImage(frame) )
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                            g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                            g.DrawImage(source,
                                destination,
                                0, 0, source.Width, source.Height,
                                GraphicsUnit.Pixel,
                                attributes);
                        }

                        built[i] = frame;
                        // Starts are the running sum of delays: delays {100,150,50} give starts
                        // {0,100,250} and a total of 300.
                        starts[i] = total;
                        total += delays[i];
                    }
                }

                if (total <= 0)
                    return false;

                frames = built;
                frameStartMs = starts;
                loopDurationMs = total;

                Log.WriteLineEx( PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{ (nameof(AnimatedGifPlayer)) }: prepared {count} frames at {size.Width}x{size.Height}, loop {total}ms" );
                return true;
            }
            catch ( Exception e )
            {
                Log.WriteLineEx( PrinoRixMainForm.TraceControls, TraceLevel.Error, $"{nameof(AnimatedGifPlayer)}: cannot prepare frames, leaving the image to the framework animator. Error: {e}" );
                // Bitmaps built before the failure are disposed; slots not yet filled are null.
                DisposeFrames(built);
                return false;
            }
        }

        static int[] ReadFrameDelays( Image source, int frameCount )
        {
            byte[] raw = null;
            try
            {
                // GetPropertyItem throws ArgumentException when the image has no such property.
                raw = source.GetPropertyItem(PropertyTagFrameDelay).Value;
            }
            catch ( ArgumentException )
            {
                // No delay metadata - treat as if no delays were given
            }

            var delays = new int[frameCount];
            for (int i = 0; i < frameCount; i++)
            {
                // Frame i reads the 4 bytes at offset i*4, in 1/100 s units, so a value of 5
                // becomes 50 ms; frames past the end of the data, or with no data at all, get 0.
                int delay = raw != null && (i * 4) + 4 <= raw.Length
                    ? BitConverter.ToInt32(raw, i * 4) * FrameDelayUnitMs
                    : 0;
                delays[i] = delay > 0 ? delay : DefaultFrameDelayMs;
            }

            return delays;
        }

        // Polls at the fastest cadence any frame asks for, twice as often as the frames change
        static int TimerIntervalFor( int[] frameStartMs, int loopDurationMs )
        {
            int shortest = loopDurationMs;
            for (int i = 0; i < frameStartMs.Length; i++)
            {
                // The last frame runs until the end of the loop.
                int next = i + 1 < frameStartMs.Length ? frameStartMs[i + 1] : loopDurationMs;
                shortest = Math.Min(shortest, next - frameStartMs[i]);
            }

            // Example: starts {0,100,250} with a loop of 300 give durations 100, 150 and 50, so
            // the interval is 25 ms; durations of 20 ms would halve to 10, the floor.
            return Math.Max(MinTimerIntervalMs, shortest / 2);
        }

        void DisposeFrames()
        {
            DisposeFrames(mFrames);
            // Resetting every cached field, mCurrentFrame included, makes EnsureFrames rebuild and
            // ShowsOwnFrame return false.
            mFrames = null;
            mFrameStartMs = null;
            mLoopDurationMs = 0;
            mRenderedSize = Size.Empty;
            mCurrentFrame = -1;
        }

        static void DisposeFrames( Bitmap[] frames )
        {
            if (frames == null)
                return;
            foreach (Bitmap frame in frames)
                frame?.Dispose();
        }
    }
}
