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

        [SerializeField] private LevelsManager.Settings levelsManager;
        [SerializeField] private CameraCtrl.Settings cameraCtrl;
        [SerializeField] private MenuStateTimerShow.Settings menuStateTimerShow;
        [SerializeField] private MenuStateTutorial.Settings menuStateTutorial;
        [SerializeField] private PunchStateRotate.Settings punchStateRotate;

        public override void InstallBindings()
        {
            Container.BindInstance(ball);
            Container.BindInstance(menuHandler);
            Container.BindInstance(punchCursor);

            Container.BindInstance(levelsManager);
            Container.BindInstance(cameraCtrl);
            Container.BindInstance(menuStateTimerShow);
            Container.BindInstance(menuStateTutorial);
            Container.BindInstance(punchStateRotate);

            Container.Bind<LevelsManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<CameraCtrl>().AsSingle();
            Container.Bind<MenuStateTimerShow>().AsSingle();
            Container.Bind<MenuStateTutorial>().AsSingle();
            Container.Bind<PunchStateRotate>().AsSingle();

            var initData = new InitData();
            if (initData.Ads.isAdmobEnabled) AdsCtrl.GetInstance().InitAdmob(initData);
            AdsCtrl.GetInstance().RequestChartboost();
        }
    }
}
