using System;
using System.Collections.Generic;
using Assets.Main.src.app.screens;
using UnityEngine;

namespace Assets.Main.src.app.model
{
    /// <summary>
    /// Shows the screens and popups that are its children, each found by its object's name. A name
    /// that ends with "Popup" opens on top of the popup stack; any other name replaces the current
    /// screen. The shown view is moved last among the children, so it draws on top.
    /// </summary>
    public class ScreenHolder : MonoBehaviour
    {
        public static ScreenHolder Instance;

        private readonly Dictionary<string, ScreenView> _screens = new Dictionary<string, ScreenView>();
        private readonly List<ScreenView> _popups = new List<ScreenView>();
        private ScreenView _currentScreen;

        /// <summary>
        /// Full screens are woken here, so other views reach them before they are first shown;
        /// popups wake when first shown.
        /// </summary>
        private void Awake()
        {
            Instance = this;

            for (int i = 0; i < transform.childCount; i++)
            {
                ScreenView view = transform.GetChild(i).GetComponent<ScreenView>();
                _screens[view.gameObject.name] = view;
                if (!IsPopup(view.gameObject.name))
                {
                    view.gameObject.SetActive(true);
                    view.gameObject.SetActive(false);
                }
            }
        }

        private static bool IsPopup(string screenName)
        {
            return screenName.EndsWith("Popup", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A screen closes every open popup and fades out the current screen, which is hidden unless
        /// it is shown again. The view is then activated, given Init with the arguments, and FadeIn.
        /// </summary>
        public void ShowScreen(string screenName, params object[] args)
        {
            ScreenView view = _screens[screenName];

            if (IsPopup(screenName))
            {
                _popups.Remove(view);
                _popups.Add(view);
            }
            else
            {
                while (_popups.Count > 0)
                {
                    CloseLastPopup();
                }
                if (_currentScreen != null)
                {
                    _currentScreen.FadeOut();
                    if (_currentScreen != view)
                    {
                        _currentScreen.gameObject.SetActive(false);
                    }
                }
                _currentScreen = view;
            }

            view.gameObject.SetActive(true);
            view.transform.SetAsLastSibling();
            view.Init(args);
            view.FadeIn();
        }

        /// <summary>
        /// Fades out and hides the top popup; does nothing when no popup is open.
        /// </summary>
        public void CloseLastPopup()
        {
            if (_popups.Count == 0)
            {
                return;
            }

            ScreenView popup = _popups[_popups.Count - 1];
            _popups.RemoveAt(_popups.Count - 1);
            popup.FadeOut();
            popup.gameObject.SetActive(false);
        }

        /// <summary>
        /// The device's back key goes to the top popup as NavigationBackClicked.
        /// </summary>
        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape) && _popups.Count > 0)
            {
                _popups[_popups.Count - 1].SendMessage("NavigationBackClicked");
            }
        }
    }
}
