using java.lang;
using java.util;
using kairo.unity.util;
using form;
using game;

namespace fukuya.main
{
	/// <summary>
	/// The events and their scripts. A script is a row of commands split by ';', each a word and
	/// its arguments split by spaces (a text runs to the end of its command):
	///   talk CHARA TEXT    a talk form of character CHARA ('*': the one in argi {chara, head,
	///                      lower, upper}) saying TEXT, its marks &lt;0&gt;.. filled from the
	///                      tab-separated args, "\t" a new page; the rest runs when it closes
	///   wait FRAMES [HOUR] the rest runs FRAMES frames later (from the hour HOUR on)
	///   if TERM            the rest runs only when TERM holds
	///   money N, medal N   adds (or takes) money or medals
	///   set I V, add I N   save_.ints[I] = V, += N
	///   popup N            shows the fixed popup N
	///   bgm N              plays track N
	///   event ID           runs the event ID
	/// A terms script is a row of TERMs split by ';', all of which must hold: NAME OP NUMBER,
	/// OP one of == != &gt;= &lt;= &gt; &lt;, NAME one of year (from 0), month (0 is January), week,
	/// hour, money, medal, racks, clerks, customers, cleanliness, economy, weather, argN (argi[N]),
	/// iN (save_.ints[N]) or doneID (1 when the event ID has run).
	/// </summary>
	public partial class AppData
	{
		// The dismissal talks; one of them is picked when a clerk is dismissed.
		public static readonly int[] EVENT_TALK_DISMISSALE = { 110, 111, 112 };
		// save_.bins: the ids of the events that have run, one byte each.
		public const int SAVEB_EVENT = 0;
		private const int EVENT_ID_MAX = 256;

		public EventData[] eventData_ = new EventData[0];
		// The scripts put off by a wait (DelayEvent), counted down by the game form.
		public Vector delayEvents_ = new Vector();

		// The first talk form the event being run pushed.
		private SubForm talk_;

		public SubForm ExecEvent(int id)
		{
			return ExecEvent(id, null, null);
		}

		public SubForm ExecEvent(int id, string args)
		{
			return ExecEvent(id, args, null);
		}

		public SubForm ExecEvent(int id, string args, int chara, int head, int lower, int upper)
		{
			return ExecEvent(id, args, new int[] { chara, head, lower, upper });
		}

		public SubForm ExecEvent(int id, string args, int[] argi)
		{
			return ExecEvent(id, eventData_, args, argi);
		}

		/// <summary>
		/// Runs the event id of events with the string arguments args and the int arguments argi
		/// and records that it has run. Returns the first talk form it pushed (null: none).
		/// </summary>
		public SubForm ExecEvent(int id, EventData[] events, string args, int[] argi)
		{
			if (id < 0 || id >= events.Length || events[id] == null) return null;
			SubForm talk = talk_;
			talk_ = null;
			if (events[id].timing_ != 3) SetAlreadyEvent(id);
			ExecuteScript(events[id].script_, true, args, argi, 0, false);
			SubForm first = talk_;
			talk_ = talk;
			return first;
		}

		public bool CheckAlreadyEvent(int id)
		{
			byte[] done = save_.bins[SAVEB_EVENT];
			return done != null && id < done.Length && done[id] != 0;
		}

		private void SetAlreadyEvent(int id)
		{
			if (save_.bins[SAVEB_EVENT] == null) save_.bins[SAVEB_EVENT] = new byte[EVENT_ID_MAX];
			save_.bins[SAVEB_EVENT][id] = 1;
		}

		// The script of the event a put-off script came from.
		public string GetDelayScript(int delayId)
		{
			return eventData_[delayId].script_;
		}

		public bool CheckTermScript(string term, int[] argvars)
		{
			return ExecuteScript(term, false, null, argvars, 0, true);
		}

		/// <summary>
		/// Runs script from its command line on; term: script is a terms script, and the result
		/// tells whether all its terms hold. exec false only checks the 'if' commands. Returns
		/// false when a term or an 'if' failed.
		/// </summary>
		public bool ExecuteScript(string script, bool exec, string args, int[] argi, int line, bool term)
		{
			string[] lines = StringUtil.Split(script, ";");
			for (int i = line; i < lines.Length; i++)
			{
				string command = lines[i].Trim();
				if (command.Length == 0) continue;
				if (term)
				{
					if (!CheckTerm(command, argi)) return false;
					continue;
				}
				int sp = command.IndexOf(' ');
				string word = sp == -1 ? command : command.Substring(0, sp);
				string rest = sp == -1 ? "" : command.Substring(sp + 1).Trim();
				string[] a = StringUtil.Split(rest, " ");
				if (word == "if")
				{
					if (!CheckTerm(rest, argi)) return false;
					continue;
				}
				if (!exec) continue;
				if (word == "talk")
				{
					int chara = a[0] == "*" ? argi[0] : I(a[0]);
					int[] parts = a[0] == "*" ? new int[] { argi[1], argi[2], argi[3] } : null;
					string text = StringUtil.Replace(KairoText.LT(rest.Substring(a[0].Length).Trim().Replace("\\t", "\t")), args);
					DelayEvent next = null;
					if (i + 1 < lines.Length) next = MakeDelayEvent(script, args, argi, i + 1);
					SubForm form = null;
					PushTalk(chara, text, parts, next, ref form);
					if (talk_ == null) talk_ = form;
					if (next != null) return true;
				}
				else if (word == "wait")
				{
					DelayEvent next = MakeDelayEvent(script, args, argi, i + 1);
					next.wait_ = I(a[0]);
					if (a.Length > 1) next.hour_ = I(a[1]);
					delayEvents_.AddElement(next);
					return true;
				}
				else if (word == "money")
				{
					if (I(a[0]) >= 0) AddMoney(4, I(a[0]));
					else SubMoney(4, -I(a[0]));
				}
				else if (word == "medal") AddMedal(I(a[0]));
				else if (word == "set") save_.ints[I(a[0])] = I(a[1]);
				else if (word == "add") save_.ints[I(a[0])] += I(a[1]);
				else if (word == "popup") AddPopup(popupFix_[I(a[0])]);
				else if (word == "bgm") SetBGM(I(a[0]));
				else if (word == "event") ExecEvent(I(a[0]), args, argi);
			}
			return true;
		}

		// The rest of script from line, put off.
		private DelayEvent MakeDelayEvent(string script, string args, int[] argi, int line)
		{
			DelayEvent e = new DelayEvent();
			for (int i = 0; i < eventData_.Length; i++)
			{
				if (eventData_[i] != null && eventData_[i].script_ == script) e.delayId_ = i;
			}
			e.line_ = line;
			e.args_ = args;
			e.argi_ = argi;
			e.rideChara_ = save_.ints[16];
			return e;
		}

		// Pushes the talk form of an event; next runs when it closes. Where there are no shop
		// forms, nothing is shown.
		partial void PushTalk(int chara, string text, int[] parts, DelayEvent next, ref SubForm form);

		private static readonly string[] TERM_OPS = { "==", "!=", ">=", "<=", ">", "<" };

		private bool CheckTerm(string term, int[] argi)
		{
			for (int o = 0; o < TERM_OPS.Length; o++)
			{
				int at = term.IndexOf(TERM_OPS[o]);
				if (at == -1) continue;
				long v = GetTermValue(term.Substring(0, at).Trim(), argi);
				long n = long.Parse(term.Substring(at + TERM_OPS[o].Length).Trim());
				switch (o)
				{
					case 0: return v == n;
					case 1: return v != n;
					case 2: return v >= n;
					case 3: return v <= n;
					case 4: return v > n;
					default: return v < n;
				}
			}
			return false;
		}

		private long GetTermValue(string name, int[] argi)
		{
			if (name == "year") return save_.ints[4];
			if (name == "month") return save_.ints[5];
			if (name == "week") return save_.ints[6];
			if (name == "hour") return GetTime() / 3600;
			if (name == "money") return save_.lngs[0];
			if (name == "medal") return GetMedal();
			if (name == "racks") return GetRackCount();
			if (name == "clerks") return GetClerkCount();
			if (name == "customers") return customers_.Size();
			if (name == "cleanliness") return GetCleanlinessValue();
			if (name == "economy") return GetEconomy();
			if (name == "weather") return GetWeather();
			if (name.StartsWith("arg")) return argi[I(name.Substring(3))];
			if (name.StartsWith("done")) return CheckAlreadyEvent(I(name.Substring(4))) ? 1 : 0;
			if (name.StartsWith("i")) return save_.ints[I(name.Substring(1))];
			throw new System.ArgumentException("term " + name);
		}

		// The passive events: their scripts run every frame their terms hold.
		public void UpdatePassiveScript()
		{
			for (int i = 0; i < eventData_.Length; i++)
			{
				EventData e = eventData_[i];
				if (e == null || e.timing_ != 3) continue;
				if (CheckTermScript(e.termsScript_, null)) ExecuteScript(e.script_, true, null, null, 0, false);
			}
		}
	}
}
