/*
 * Hosts the playable level. Init starts the soundtrack chosen by _currentLevelID and then loads
 * that id. LoadLevel removes any prior level, calls WinPrototypes.InitWinData with the id,
 * instantiates the prefab from Resources, attaches a ListaBot prefab, and hands the shared Menu
 * and Back buttons to the level's ILevelEngine before calling its Init. Popups use the static
 * Instance to read the loaded level or to set _currentLevelID before this screen is shown. FadeOut
 * destroys the level object but keeps _currentLevelID, so a later Init reloads the same level.
 */
using UnityEngine;
using Assets.Main.src.game.common;
using Assets.External_Assets.Utils;
using DG.Tweening;
using Assets.Main.src.app.model;
using Assets.Main.src.game.components;
using Assets.Main.src.game;
using Assets.Main.src.app.screens;


using UnityEngine.UI;

namespace Assets.Main.src.app.screen.levelScreen
{
    public class LevelScreenView : ScreenView
    {
        /// <summary>
        /// Set in Awake, so the most recently awoken view overwrites it.
        /// </summary>
        public static LevelScreenView Instance;

        public GameObject _currentLevel;
        public string _currentLevelID;

        public Button MenuButton;
        public Button BackButton;

        protected override void Awake()
        {
            base.Awake();

            Instance = this;
        }

        protected override void Start()
        {
            base.Start();
        }

        // Update is called once per frame
        protected override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Both steps read _currentLevelID, so callers must set the id before this screen
        /// initialises.
        /// </summary>
        public override void Init(params object[] initParams)
        {
            base.Init();

            PlaySoundTrack();
            LoadLevel(_currentLevelID);
        }

        public void PlaySoundTrack()
        {
            // Only "Levels/Lucky" gets its own track at full music volume; any other id, including
            // an empty one, gets Soundtrack2 at 0.2.
            if (_currentLevelID == "Levels/Lucky") {
                SoundManager.Play(SoundModel.Instance.LuckyLuckSoundtrack, true);
                SoundManager.SetVolumeMusic(1f);
            }
            else {
                SoundManager.Play(SoundModel.Instance.Soundtrack2, true);
                SoundManager.SetVolumeMusic(0.2f);
            }
        }

        public void LoadLevel(string levelId)
        {
            // levelId was already captured as the argument, so it survives DestroyLevel clearing
            // _currentLevelID, and the assignment below stores it back.
            if (_currentLevel != null) {
                DestroyLevel();
            }

            WinPrototypes.Instance.InitWinData(levelId);

            _currentLevel = Instantiate(Resources.Load<GameObject>(levelId));

            _currentLevel.GetComponent<ILevelEngine>().MenuButton = MenuButton;

            _currentLevel.GetComponent<ILevelEngine>().BackButton = BackButton;
            _currentLevelID = levelId;

            if (_currentLevel != null) {

                //ListaBot
                GameObject ListaBot = LoadResourcesCache.Instance.LoadAndInit<GameObject>("Prefabs/ListaBot");
                // As the last child of the level, ListaBot draws above the level's other UI
                // children.
                ListaBot.transform.SetParent(_currentLevel.transform);
                ListaBot.transform.SetAsLastSibling();

                ListaBot.GetComponent<ListaBotScript>().LevelEngine = _currentLevel.GetComponent<ILevelEngine>();
                _currentLevel.GetComponent<ILevelEngine>().ListaBot = ListaBot.GetComponent<ListaBotScript>();
          
                // Passing false keeps local values while reparenting, and the position is then
                // zeroed so the level sits at this screen's origin.
                _currentLevel.transform.SetParent(this.transform, false);
                _currentLevel.transform.localPosition = Vector3.zero;
                _currentLevel.transform.SetAsLastSibling();

            }

            _currentLevel.GetComponent<ILevelEngine>().Init();
        }

        public void DestroyLevel()
        {
            if (_currentLevel != null) {
                Destroy(_currentLevel);
            }

            _currentLevelID = string.Empty;
        }

        public override void FadeIn()
        {
            base.FadeIn();
        }

        private void FadeInComplete()
        {

        }


        public override void FadeOut()
        {
            if (_currentLevel != null) {
                Destroy(_currentLevel);
            }

            base.FadeOut();
        }
    }
}
