/*
 * Registers the scene's ball, menu and cursor plus five settings objects as instances, then binds
 * one instance each of the level, camera, timer, tutorial and swing controllers. Zenject builds
 * these from the bound instances it is given. The [Inject] fields in MenuHandler and PunchCursor
 * name state types bound here. Ad setup is started last, while the bindings are installed.
 */
using UnityEngine;
using Zenject;

namespace QuickGolf
{
    /// <summary>
    /// Binds the scene's pieces and settings, makes the game's controllers and starts the ads.
    /// </summary>
    public class GameInstaller : MonoInstaller
    {
        [SerializeField] private Ball ball;
        [SerializeField] private MenuHandler menuHandler;
        [SerializeField] private PunchCursor punchCursor;

        [SerializeField] private LevelsManager.Settings levelsSettings;
        [SerializeField] private CameraCtrl.Settings cameraSettings;
        [SerializeField] private MenuStateTimerShow.Settings timerShowSettings;
        [SerializeField] private MenuStateTutorial.Settings tutorialSettings;
        [SerializeField] private PunchStateRotate.Settings punchRotateSettings;

        public override void InstallBindings()
        {
            Container.BindInstance(ball);
            Container.BindInstance(menuHandler);
            Container.BindInstance(punchCursor);

            Container.BindInstance(levelsSettings);
            Container.BindInstance(cameraSettings);
            Container.BindInstance(timerShowSettings);
            Container.BindInstance(tutorialSettings);
            Container.BindInstance(punchRotateSettings);

            Container.Bind<LevelsManager>().AsSingle();
            // Unlike the other controllers, CameraCtrl is also bound to each interface it
            // implements, all sharing its one instance.
            Container.BindInterfacesAndSelfTo<CameraCtrl>().AsSingle();
            Container.Bind<MenuStateTimerShow>().AsSingle();
            Container.Bind<MenuStateTutorial>().AsSingle();
            Container.Bind<PunchStateRotate>().AsSingle();

            // AdMob is set up only when InitData enables it, while Chartboost is requested on
            // every install.
            var initData = new InitData();
            if (initData.Ads.isAdmobEnabled) AdsCtrl.GetInstance().InitAdmob(initData);
            AdsCtrl.GetInstance().RequestChartboost();
        }
    }
}
