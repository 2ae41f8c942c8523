/*
 * Turns sequences of saved camera states into globe animation pages that move one animated camera.
 * Every builder creates a timeline bound to a new camera. It adds one keyframe per segment, each
 * holding a camera state change from a start state to an end state, and places each keyframe at
 * the running frame total. It then sets the page length to that total and attaches the timeline.
 * All pages run at 60 frames per second, so a delay in seconds becomes frames by multiplying by 60
 * and truncating toward zero; the list overloads return null on an empty list, the pair overloads
 * on a null argument.
 */
using System.Collections.Generic;
using System.Linq;

namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// Stateless: each call builds its own camera, timeline and page, so pages from different calls
    /// share nothing.
    /// </summary>
    static class Animation
    {
        /// <summary>
        /// Segment timing comes from the item at the end of each segment. On the first pass there
        /// is no predecessor, so preFlyTo is seeded with the first item and the first segment moves
        /// from that state to itself, holding the opening view for its duration. Example with
        /// durations 2 and 3: keyframes at frame 0 (length 120) and frame 120 (length 180), page
        /// length 300.
        /// </summary>
        public static GeoScene.Globe.GSOAnimationPage CreateAnimation(List<FlyTo> listFlyTo)
        {
            GeoScene.Globe.GSOAniCamera camera = new GeoScene.Globe.GSOAniCamera();

            GeoScene.Globe.GSOAniObjTimeLine timeLine = new GeoScene.Globe.GSOAniObjTimeLine();
            timeLine.AniObject = camera;

            // Checked after the camera and timeline are created; an empty list yields null, so the
            // caller has no page to add.
            if (listFlyTo.Count == 0)
                return null;

            GeoScene.Globe.GSOAnimationPage animationPage = new GeoScene.Globe.GSOAnimationPage();
            animationPage.Name = "Test1";
            animationPage.FPS = 60f;
            int FrameCount = 0;
            FlyTo preFlyTo = null;
            for (int i = 0; i < listFlyTo.Count; i++)
            {
                FlyTo curItem = listFlyTo[i];
                if (preFlyTo == null)
                {
                    preFlyTo = new FlyTo();
                    preFlyTo.Duration = curItem.Duration;
                    preFlyTo.camera = curItem.camera;
                }
                GeoScene.Globe.GSOAniEffectCameraStateChange stateChange = new GeoScene.Globe.GSOAniEffectCameraStateChange();
                stateChange.StartState = preFlyTo.camera;
                stateChange.EndState = curItem.camera;
                stateChange.ZoomOutAltUsed = false;
                // Truncating cast: a duration of 1.25 gives 75 frames, and anything under 1/60
                // second gives 0, a zero-length step.
                stateChange.FrameCount = (int)(curItem.Duration * animationPage.FPS);
                stateChange.RepeatCount = 1f;

                GeoScene.Globe.GSOAniKeyFrame keyFrame = new GeoScene.Globe.GSOAniKeyFrame();
                keyFrame.AddEffect(stateChange);
                // Keyframes are laid end to end: each starts at the frame where the previous one's
                // length ran out.
                keyFrame.Frame = FrameCount;
                timeLine.AddKeyFrame(keyFrame);
                FrameCount += (int)(curItem.Duration * animationPage.FPS);
                // A new FlyTo copying the current item becomes the start state of the next
                // segment.
                preFlyTo = new FlyTo();
                preFlyTo.Duration = curItem.Duration;
                preFlyTo.camera = curItem.camera;
            }

            animationPage.FrameCount = FrameCount;
            animationPage.AddObjTimeLine(timeLine);
            return animationPage;
        }

        /// <summary>
        /// Pairs each viewpoint with the next, so n points give n-1 moves, and each move lasts the
        /// delay of the point it leaves; the last point's delay is never read. A positive
        /// firstDelayTime prepends a copy of the first point, which adds a hold on the opening
        /// view. Example with firstDelayTime 1 and delays A=3, B=2, C=4: A to A for 60 frames at 0,
        /// A to B for 180 at 60, B to C for 120 at 240, page length 360.
        /// </summary>
        public static GeoScene.Globe.GSOAnimationPage CreateAnimationOut(List<ViewPointsItem> list, int firstDelayTime = 0)
        {
            // Working copy, so the prepended hold point never enters the caller's list.
            List<ViewPointsItem> viewPoints = new List<ViewPointsItem>();
            GeoScene.Globe.GSOAniCamera camera = new GeoScene.Globe.GSOAniCamera();

            GeoScene.Globe.GSOAniObjTimeLine timeLine = new GeoScene.Globe.GSOAniObjTimeLine();
            timeLine.AniObject = camera;

            if (list.Count == 0)
                return null;
            if (firstDelayTime > 0)
            {
                // Cannot be null here, because the empty case has already returned.
                var firstItem = list.FirstOrDefault();
                viewPoints.Insert(0,new ViewPointsItem() { FlyDelayTime= firstDelayTime,PointCameraState=firstItem.PointCameraState});
            }
            foreach (var item in list)
            {
                viewPoints.Add(item);
            }

            GeoScene.Globe.GSOAnimationPage animationPage = new GeoScene.Globe.GSOAnimationPage();
            animationPage.Name = "Test1";
            animationPage.FPS = 60f;
            int FrameCount = 0;
            for (int i = 0; i < viewPoints.Count; i++)
            {
                // Stops before the final point, which has no successor to move to; a single point
                // without a hold gives a page with no keyframes and length 0.
                if (i == viewPoints.Count - 1) break;
                ViewPointsItem curItem = viewPoints[i];
                ViewPointsItem nextViewItem = viewPoints[i + 1];
                GeoScene.Globe.GSOAniEffectCameraStateChange stateChange = new GeoScene.Globe.GSOAniEffectCameraStateChange();
                stateChange.StartState = curItem.PointCameraState;
                stateChange.EndState = nextViewItem.PointCameraState;
                stateChange.ZoomOutAltUsed = false;
                stateChange.FrameCount = (int)(curItem.FlyDelayTime * animationPage.FPS);
                stateChange.RepeatCount = 1f;
                GeoScene.Globe.GSOAniKeyFrame keyFrame = new GeoScene.Globe.GSOAniKeyFrame();
                keyFrame.AddEffect(stateChange);
                keyFrame.Frame = FrameCount;
                timeLine.AddKeyFrame(keyFrame);
                // Adds the already truncated frame count, so keyframe positions and the page
                // length stay in step.
                FrameCount += stateChange.FrameCount;
            }

            animationPage.FrameCount = FrameCount;
            animationPage.AddObjTimeLine(timeLine);
            return animationPage;
        }

        /// <summary>
        /// A single move from previewFlyTo to currentFlyTo, timed like the list overload by the
        /// point being left.
        /// </summary>
        public static GeoScene.Globe.GSOAnimationPage CreateAnimationOut(ViewPointsItem previewFlyTo, ViewPointsItem currentFlyTo)
        {
            GeoScene.Globe.GSOAniCamera camera = new GeoScene.Globe.GSOAniCamera();

            GeoScene.Globe.GSOAniObjTimeLine timeLine = new GeoScene.Globe.GSOAniObjTimeLine();
            timeLine.AniObject = camera;

            if (previewFlyTo == null || currentFlyTo == null)
                return null;
         

            GeoScene.Globe.GSOAnimationPage animationPage = new GeoScene.Globe.GSOAnimationPage();
            animationPage.Name = "Test1";
            animationPage.FPS = 60f;
            int FrameCount = 0;
            
            GeoScene.Globe.GSOAniEffectCameraStateChange stateChange = new GeoScene.Globe.GSOAniEffectCameraStateChange();
            stateChange.StartState = previewFlyTo.PointCameraState;
            stateChange.EndState = currentFlyTo.PointCameraState;
            stateChange.ZoomOutAltUsed = false;
            // Uses the starting point's delay; the CreateAnimation pair overload below uses the
            // ending point's delay instead.
            stateChange.FrameCount = (int)(previewFlyTo.FlyDelayTime * animationPage.FPS);
            stateChange.RepeatCount = 1f;
            GeoScene.Globe.GSOAniKeyFrame keyFrame = new GeoScene.Globe.GSOAniKeyFrame();
            keyFrame.AddEffect(stateChange);
            keyFrame.Frame = FrameCount;
            timeLine.AddKeyFrame(keyFrame);
            FrameCount += stateChange.FrameCount;

            animationPage.FrameCount = FrameCount;
            animationPage.AddObjTimeLine(timeLine);
            return animationPage;
        }

        /// <summary>
        /// Same scheme as the FlyTo overload: the first segment holds the first point's state, and
        /// each segment lasts the delay of the point it arrives at, so every point's delay is used,
        /// the first one included.
        /// </summary>
        public static GeoScene.Globe.GSOAnimationPage CreateAnimation(List<ViewPointsItem> listFlyTo)
        {
            GeoScene.Globe.GSOAniCamera camera = new GeoScene.Globe.GSOAniCamera();

            GeoScene.Globe.GSOAniObjTimeLine timeLine = new GeoScene.Globe.GSOAniObjTimeLine();
            timeLine.AniObject = camera;

            if (listFlyTo.Count == 0)
                return null;

            GeoScene.Globe.GSOAnimationPage animationPage = new GeoScene.Globe.GSOAnimationPage();
            animationPage.Name = "Test1";
            animationPage.FPS = 60f;
            int FrameCount = 0;
            ViewPointsItem preFlyTo = null;
            for (int i = 0; i < listFlyTo.Count; i++)
            {
                ViewPointsItem curItem = listFlyTo[i];
                if (preFlyTo == null)
                {
                    preFlyTo = new ViewPointsItem();
                    preFlyTo.FlyDelayTime = curItem.FlyDelayTime;
                    preFlyTo.PointCameraState = curItem.PointCameraState;
                }
                GeoScene.Globe.GSOAniEffectCameraStateChange stateChange = new GeoScene.Globe.GSOAniEffectCameraStateChange();
                stateChange.StartState = preFlyTo.PointCameraState;
                stateChange.EndState = curItem.PointCameraState;
                stateChange.ZoomOutAltUsed = false;
                stateChange.FrameCount = (int)(curItem.FlyDelayTime * animationPage.FPS);
                stateChange.RepeatCount = 1f;

                GeoScene.Globe.GSOAniKeyFrame keyFrame = new GeoScene.Globe.GSOAniKeyFrame();
                keyFrame.AddEffect(stateChange);
                keyFrame.Frame = FrameCount;
                timeLine.AddKeyFrame(keyFrame);
                FrameCount += (int)(curItem.FlyDelayTime * animationPage.FPS);
                preFlyTo = new ViewPointsItem();
                preFlyTo.FlyDelayTime = curItem.FlyDelayTime;
                preFlyTo.PointCameraState = curItem.PointCameraState;
            }

            animationPage.FrameCount = FrameCount;
            animationPage.AddObjTimeLine(timeLine);
            return animationPage;
        }

        /// <summary>
        /// A single move timed by currentFlyTo's delay, the arriving point, unlike the
        /// CreateAnimationOut pair overload.
        /// </summary>
        public static GeoScene.Globe.GSOAnimationPage CreateAnimation(ViewPointsItem previewFlyTo, ViewPointsItem currentFlyTo)
        {
            GeoScene.Globe.GSOAniCamera camera = new GeoScene.Globe.GSOAniCamera();

            GeoScene.Globe.GSOAniObjTimeLine timeLine = new GeoScene.Globe.GSOAniObjTimeLine();
            timeLine.AniObject = camera;

            if (previewFlyTo == null || currentFlyTo == null)
                return null;


            GeoScene.Globe.GSOAnimationPage animationPage = new GeoScene.Globe.GSOAnimationPage();
            animationPage.Name = "Test1";
            animationPage.FPS = 60f;
            int FrameCount = 0;

            GeoScene.Globe.GSOAniEffectCameraStateChange stateChange = new GeoScene.Globe.GSOAniEffectCameraStateChange();
            stateChange.StartState = previewFlyTo.PointCameraState;
            stateChange.EndState = currentFlyTo.PointCameraState;
            stateChange.ZoomOutAltUsed = false;
            stateChange.FrameCount = (int)(currentFlyTo.FlyDelayTime * animationPage.FPS);
            stateChange.RepeatCount = 1f;
            GeoScene.Globe.GSOAniKeyFrame keyFrame = new GeoScene.Globe.GSOAniKeyFrame();
            keyFrame.AddEffect(stateChange);
            keyFrame.Frame = FrameCount;
            timeLine.AddKeyFrame(keyFrame);
            FrameCount += (int)(currentFlyTo.FlyDelayTime * animationPage.FPS);

            animationPage.FrameCount = FrameCount;
            animationPage.AddObjTimeLine(timeLine);
            return animationPage;
        }
    }
}
