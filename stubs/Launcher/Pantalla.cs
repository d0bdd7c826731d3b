// Reads the screen of the headless device: the page shown and the texts a person sees on it.
using System.Collections.Generic;
using Xamarin.Forms;

namespace Launcher
{
    public static class Pantalla
    {
        /// <summary>
        /// The page on screen: the detail of the main page, the top of its navigation stack, or a
        /// modal page over it.
        /// </summary>
        public static Page Actual(Application aplicacion)
        {
            Page pagina = aplicacion.MainPage;
            while (true)
            {
                if (pagina.Navigation.ModalStack.Count > 0)
                {
                    pagina = pagina.Navigation.ModalStack[pagina.Navigation.ModalStack.Count - 1];
                }
                else if (pagina is FlyoutPage flyout)
                {
                    pagina = flyout.Detail;
                }
                else if (pagina is NavigationPage navegacion)
                {
                    pagina = navegacion.CurrentPage;
                }
                else
                {
                    return pagina;
                }
            }
        }

        /// <summary>
        /// The visible elements of a page, parents first.
        /// </summary>
        public static IEnumerable<Element> Visibles(Element elemento)
        {
            if (elemento is VisualElement visual && !visual.IsVisible)
            {
                yield break;
            }
            yield return elemento;
            foreach (var hijo in ((IElementController)elemento).LogicalChildren)
            {
                foreach (var visible in Visibles(hijo))
                {
                    yield return visible;
                }
            }
        }

        /// <summary>
        /// The title, then the texts of the visible labels, entries (the placeholder when empty)
        /// and buttons.
        /// </summary>
        public static List<string> Textos(Page pagina)
        {
            var textos = new List<string>();
            if (!string.IsNullOrEmpty(pagina.Title))
            {
                textos.Add(pagina.Title);
            }
            foreach (var elemento in Visibles(pagina))
            {
                switch (elemento)
                {
                    case Label label when !string.IsNullOrEmpty(label.Text):
                        textos.Add(label.Text);
                        break;
                    case Entry entry:
                        textos.Add(string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text);
                        break;
                    case Button button:
                        textos.Add(button.Text);
                        break;
                }
            }
            return textos;
        }
    }
}
