/*
 * XAML markup extension that resolves its Text through Translator.gettextTranslate with the
 * current UI culture when the markup is loaded. A null Text yields null.
 */
using System;
using System.Windows.Markup;

namespace LanviviaCommonResources
{
	public class Translation : MarkupExtension
	{
		public Translation()
		{
		}

        public override object ProvideValue(IServiceProvider provider)
        {
            return Translator.gettextTranslate(text);
        }

        private string text;
        public string Text
        {
            set
            {
                text = value;
            }
            get
            {
                return text;
            }
        }
	}
}
