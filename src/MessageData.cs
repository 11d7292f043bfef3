/*
 * Serializable payload classes that derive from Data, each holding only public fields and an empty
 * constructor. A cell view receives one through SetData and casts it to its own type, as
 * CellViewMessage7 to 9 do with fala and CellViewNewMessage does with falar.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable lets Unity store these public fields; the classes have no behavior of their own.
/// </summary>
[Serializable]
public class MessageData : Data
{
	public string fala;

	public MessageData ()
	{
	}
}

/// <summary>
/// EscrevendoDataPT and EscrevendoDataEN have identical fields, so only the runtime type tells them
/// apart; an as-cast to the other type yields null.
/// </summary>
[Serializable]
public class EscrevendoDataPT : Data
{
	public string name;
	public float fadeout;
	public int ling;

	public EscrevendoDataPT ()
	{
	}
}

[Serializable]
public class EscrevendoDataEN : Data
{
	public string name;
	public float fadeout;
	public int ling;

	public EscrevendoDataEN ()
	{
	}
}

[Serializable]
public class MessageData1 : Data
{
	public string falar;
	public bool ffade;

	public MessageData1 ()
	{
	}
}

[Serializable]
public class NewMessageData : Data
{
    public string falar;

    public NewMessageData() {
    }
}

/// <summary>
/// FadeMessageData1 to 10 differ only in their type name, so the type alone decides which view
/// accepts them; an as-cast to a differently numbered class returns null.
/// </summary>
[Serializable]
public class FadeMessageData1 : Data
{
	public string falar;

	public FadeMessageData1 ()
	{
	}
}

[Serializable]
public class FadeMessageData2 : Data
{
	public string falar;

	public FadeMessageData2 ()
	{
	}
}

[Serializable]
public class FadeMessageData3 : Data
{
	public string falar;

	public FadeMessageData3 ()
	{
	}
}

[Serializable]
public class FadeMessageData4 : Data
{
	public string falar;

	public FadeMessageData4 ()
	{
	}
}

[Serializable]
public class FadeMessageData5 : Data
{
	public string falar;

	public FadeMessageData5 ()
	{
	}
}

[Serializable]
public class FadeMessageData6 : Data
{
	public string falar;

	public FadeMessageData6 ()
	{
	}
}

[Serializable]
public class FadeMessageData7 : Data
{
	public string falar;

	public FadeMessageData7 ()
	{
	}
}

[Serializable]
public class FadeMessageData8 : Data
{
	public string falar;

	public FadeMessageData8 ()
	{
	}
}

[Serializable]
public class FadeMessageData9 : Data
{
	public string falar;

	public FadeMessageData9 ()
	{
	}
}

[Serializable]
public class FadeMessageData10 : Data
{
	public string falar;

	public FadeMessageData10 ()
	{
	}
}

/// <summary>
/// MessageData2 to 10 all hold fala, but CellViewMessage7 reads fala only after casting to
/// MessageData7, so passing it a MessageData8 throws.
/// </summary>
[Serializable]
public class MessageData2 : Data
{
	public string fala;

	public MessageData2 ()
	{
	}
}

[Serializable]
public class MessageData3 : Data
{
	public string fala;

	public MessageData3 ()
	{
	}
}

[Serializable]
public class MessageData4 : Data
{
	public string fala;

	public MessageData4 ()
	{
	}
}

[Serializable]
public class MessageData5 : Data
{
	public string fala;

	public MessageData5 ()
	{
	}
}

[Serializable]
public class MessageData6 : Data
{
	public string fala;

	public MessageData6 ()
	{
	}
}

[Serializable]
public class MessageData7 : Data
{
	public string fala;

	public MessageData7 ()
	{
	}
}

[Serializable]
public class MessageData8 : Data
{
	public string fala;

	public MessageData8 ()
	{
	}
}

[Serializable]
public class MessageData9 : Data
{
	public string fala;

	public MessageData9 ()
	{
	}
}

[Serializable]
public class MessageData10 : Data
{
	public string fala;

	public MessageData10 ()
	{
	}
}

[Serializable]
public class OptionData : Data
{
	/// <summary>
	/// The constructors set nothing, so every string field stays null until assigned, and a view
	/// that shows it gets null text.
	/// </summary>
	public string opcao1;
	public string opcao2;

	public OptionData ()
	{
	}
}

[Serializable]
public class OptionOneData : Data
{
	public string opcao1;

	public OptionOneData ()
	{
	}
}

[Serializable]
public class ChoiceData : Data
{
	public string opcao;

	public ChoiceData ()
	{
	}
}

[Serializable]
public class FinalOptionData : Data
{
	public string suaEscolha;

	public FinalOptionData ()
	{
	}
}

[Serializable]
public class TimeData : Data
{
	public string tempo;

	public TimeData ()
	{
	}
}
