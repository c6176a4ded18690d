/*
 * Builds in code the object tree the game expects from its scene, then hands the pieces to
 * GameInstaller through its serialized fields. Make creates objects at world positions, and Fill
 * writes private fields by reflection, so every field name given here must match the game class's
 * field exactly. The settings objects kept in the public fields are the same instances the
 * installer binds. Program and the game's controllers therefore read one shared set.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace QuickGolf.Example
{
    /// <summary>
    /// Builds the game's scene in code, as Unity would load it from the scene file: objects, components and
    /// serialized fields.
    /// </summary>
    public class Scene
    {
        public readonly Camera Camera;
        public readonly Transform BoundRight;
        public readonly Transform Level;
        public readonly Ball Ball;
        public readonly MenuHandler Menu;
        public readonly Animator HandGesture;
        public readonly PunchCursor Cursor;
        public readonly SetParticles Particles;
        public readonly specialObject Special;

        /// <summary>
        /// The same instances are passed to GameInstaller below, so these fields show exactly what
        /// the installer binds.
        /// </summary>
        public readonly LevelsManager.Settings LevelsSettings;
        public readonly CameraCtrl.Settings CameraSettings;
        public readonly MenuStateTimerShow.Settings TimerSettings;
        public readonly MenuStateTutorial.Settings TutorialSettings;
        public readonly PunchStateRotate.Settings PunchSettings;

        public Scene()
        {
            // The camera sits at z -10, in front of the z 0 plane the level lies in; the
            // MainCamera tag is what Unity's Camera.main looks up.
            var camera = Make("Main Camera", null, 0, 0, -10);
            camera.tag = "MainCamera";
            Camera = camera.AddComponent<Camera>();
            BoundRight = Make("BoundRight").transform;

            // The level's children below are placed in world coordinates, not as offsets from this
            // (2, -1).
            Level = Make("Level", null, 2, -1).transform;
            var fields = Make(Constants._fieldPartHolder, Level).transform;
            // Worked case for Tools.FindEdgeMeshs: LeftTop gives FieldPt1 at x -4. For RightTop,
            // FieldPt3 and FieldPt4 tie at x 4, and the higher y of -1 picks FieldPt4.
            AddFieldPart("FieldPt1", fields, -4, -3);
            AddFieldPart("FieldPt2", fields, 0, -2.5f);
            AddFieldPart("FieldPt3", fields, 4, -2);
            AddFieldPart("FieldPt4", fields, 4, -1);
            Make("TopObj", Level, 2, 3);
            Make("ButtomObj", Level, 2, -5);
            Make("BallPos", Level, 1, -2);
            Make("Label", Make("Coin", Level, 0, 0).transform).AddComponent<TextMesh>();
            Make("Flag", Level, 4, 0).AddComponent<BoxCollider2D>();

            var ball = Make("Ball", null, 1, -2);
            // T is inferred as Ball, so GetField searches Ball for the private audioSource field.
            Ball = Fill(ball.AddComponent<Ball>(), ("audioSource", ball.AddComponent<AudioSource>()));

            var menu = Make("Menu");
            // The Button must exist before MenuHandler.Start, which finds it with GetComponent to
            // add its click listener.
            var btnClose = Make("BtnClose", menu.transform);
            btnClose.AddComponent<Button>();
            // Each string names a private field of MenuHandler; the AsyncProcessor lives on its
            // own object outside the menu.
            Menu = Fill(menu.AddComponent<MenuHandler>(),
                ("txtGameState", Make("TxtGameState", menu.transform).AddComponent<Text>()),
                ("panelInGame", Make("PanelInGame", menu.transform)),
                ("btnClose", btnClose),
                ("backGroundFaded", Make("BackGroundFaded", menu.transform)),
                ("clock", Make("Clock", menu.transform, 6, 4).transform),
                ("indicator", Make("Indicator", menu.transform).AddComponent<Image>()),
                ("audioSource", menu.AddComponent<AudioSource>()),
                ("click", new AudioClip { name = "Click" }),
                ("volumeClick", 0.8f),
                ("async", Make("AsyncProcessor").AddComponent<AsyncProcessor>()));
            HandGesture = Make("HandGesture", null, 0, -3).AddComponent<Animator>();

            var cursor = Make("PunchCursor");
            var holder = Make("PunchDirHolder", cursor.transform).transform;
            // The three dots sit at x 1, 2 and 3 under the holder, and Fill receives them as an
            // array in that order.
            var dots = Enumerable.Range(1, 3).Select(i => Make("Dot" + i, holder, i, 0).AddComponent<SpriteRenderer>()).ToArray();
            Cursor = Fill(cursor.AddComponent<PunchCursor>(), ("punchDirHolder", holder), ("cursorDots", dots));

            // The four particle objects match the four theme values of PrefsCenter.CurrentTheme;
            // these fields are public, so they are set without Fill.
            var particles = Make("Particles").AddComponent<SetParticles>();
            particles.particle1 = Make("ParticleNormal", particles.transform);
            particles.particle2 = Make("ParticleDesert", particles.transform);
            particles.particle3 = Make("ParticleWinter", particles.transform);
            particles.particle4 = Make("ParticleSpace", particles.transform);
            Particles = particles;

            var special = Make("SpecialObjects").AddComponent<specialObject>();
            special.Balloon = Make("Balloon", special.transform);
            special.Mill = Make("Mill", special.transform);
            special.snowMan = Make("SnowMan", special.transform);
            special.snowMan.AddComponent<Snowman>();
            special.Rainbow = Make("Rainbow", special.transform);
            Special = special;

            // LevelsManager wraps this Level transform when it is built.
            LevelsSettings = Fill(new LevelsManager.Settings(), ("level", Level));
            CameraSettings = Fill(new CameraCtrl.Settings(), ("boundRight", BoundRight), ("offSetX", 3f));
            // With 0.1 s frames, a 2 s countdown spans about 20 frames of the second play.
            TimerSettings = Fill(new MenuStateTimerShow.Settings(),
                ("clockTick", new AudioClip { name = "ClockTick" }), ("clockVolume", 0.6f), ("timeCountDown", 2f),
                ("shakeIntensity", 0.2f), ("startShake", 0.3f));
            TutorialSettings = Fill(new MenuStateTutorial.Settings(), ("handGesture", HandGesture));
            // The cursor swings between 10 and 80 degrees.
            PunchSettings = Fill(new PunchStateRotate.Settings(),
                ("angleStart", 10f), ("angleEnd", 80f), ("rotateSpeed", 2f), ("dotOpacity", 0.5f));

            // The installer is filled last because it needs every object and settings instance
            // made above.
            Fill(Make("SceneContext").AddComponent<GameInstaller>(),
                ("ball", Ball), ("menuHandler", Menu), ("punchCursor", Cursor),
                ("levelsSettings", LevelsSettings), ("cameraSettings", CameraSettings), ("timerShowSettings", TimerSettings),
                ("tutorialSettings", TutorialSettings), ("punchRotateSettings", PunchSettings));
        }

        /// <summary>
        /// The parent is set before the position, so x, y and z are world coordinates. BallPos at
        /// (1, -2) is therefore (-1, -1) relative to Level at (2, -1).
        /// </summary>
        public static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
        {
            var obj = new GameObject(name);
            obj.transform.parent = parent;
            obj.transform.position = new Vector3(x, y, z);
            return obj;
        }

        private static void AddFieldPart(string name, Transform parent, float x, float y)
        {
            // In local space the triangle spans x -2 to 2 and y -1 to 0 around the part's
            // position.
            var mesh = new Mesh { name = name, vertices = new[] { new Vector3(-2, 0, 0), new Vector3(2, 0, 0), new Vector3(2, -1, 0) } };
            Make(name, parent, x, y).AddComponent<MeshFilter>().sharedMesh = mesh;
        }

        /// <summary>
        /// Sets serialized fields, private ones included, as Unity does when it loads a scene.
        /// </summary>
        private static T Fill<T>(T target, params (string name, object value)[] fields)
        {
            foreach (var (name, value) in fields)
            {
                // typeof(T) is the argument's static type, and GetField with NonPublic does not
                // return private fields declared on base types. Each name must be declared on T
                // itself, or GetField gives null and SetValue throws.
                typeof(T).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
            }

            return target;
        }
    }
}
