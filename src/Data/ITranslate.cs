/*
 * One translatable text entry with a read-only ID, base text, translated text, time stamp and
 * TextState. The file also declares the delegate used by ISubTyped.PropertiesChanged.
 */
using System;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data
{
	public interface ITranslate
	{
		string ID { get; }

		string BaseText { get; set; }

		string Text { get; set; }

		DateTime TimeStamp { get; set; }

		TextState TextState { get; set; }
	}

	public delegate void PropertiesChangedEventHandler(object sender, EventArgs e);
}
