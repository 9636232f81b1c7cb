/*
 * Wraps one IContent as a tab. Initialize stores the content, points the content's Parrent back at
 * this tab, and raises change notifications so bound Header, TabSign, TabPath and IsHome refresh.
 * Header, TabPath and TabSign forward to the content and fall back to an empty string while none
 * is set. IsHome and ContentType read the content directly, so they need Initialize or
 * ContentSource to have run first. Content starts as the tab itself and raises its own
 * notification when replaced.
 */
using Caliburn.Micro;
using FormalLanguages.Interfaces;
using FormalLanguages.Logic.Enums;

namespace FormalLanguages.ViewModels
{
    public class ShellTabViewModel : Conductor<IContent>, ITab
    {
        private IContent contentSource;
        private object content;

        public ShellTabViewModel()
        {
            content = this;
        }

        /// <summary>
        /// Only defers to the base Conductor initialization.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
        }

        public void Initialize(IContent _toSet)
        {
            // The ContentSource setter already raises notifications for ContentSource and Header;
            // the lines below cover the remaining bound values.
            ContentSource = _toSet;
            ContentSource.Parrent = this;
            NotifyOfPropertyChange(() => Header);
            NotifyOfPropertyChange(() => TabSign);
            NotifyOfPropertyChange(() => TabPath);
            NotifyOfPropertyChange(() => IsHome);
        }

        public string Header
        {
            get
            {
                if (contentSource != null)
                    return contentSource.Header;
                else
                    return "";
            }
        }

        public string TabPath
        {
            get
            {
                if (contentSource != null)
                    return contentSource.TabPath;
                else
                    return "";
            }
        }

        public string TabSign
        {
            get
            {
                if (contentSource != null)
                    return contentSource.TabSign;
                else
                    return "";
            }
        }

        public bool IsHome
        {
            get
            {
                return contentSource.IsHome;
            }
        }

        public IContent ContentSource
        {
            get
            {
                return contentSource;
            }

            set
            {
                contentSource = value;
                NotifyOfPropertyChange(() => ContentSource);
                NotifyOfPropertyChange(() => Header);
            }
        }

        public TabType ContentType
        {
            get
            {
                return contentSource.Type;
            }
        }

        public object Content
        {
            get { return content; }
            set
            {
                content = value;
                NotifyOfPropertyChange(() => Content);
            }
        }
    }
}
