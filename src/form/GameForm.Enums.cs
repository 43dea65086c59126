namespace form
{
	// Named values of the town parts; each value is the number its name carries.
	public partial class GameForm : MyFormBase
	{
		public enum MODE_FORM
		{
			MODE_0_None = 0,
			MODE_8_LIST_MENU = 8,
			MODE_14_NEW_ZYUMIN = 14,
			MODE_24_KAKAKU = 24,
			MODE_29_EVENT = 29,
			MODE_43_KENKYU_BAIKYAKU = 43,
			MODE_46_KENKYUU_KAITORI = 46,
		}

		public enum KAIWA_FUKI_TYPE
		{
			FUKITYPE_14_ZYUMIN_ICON = 14,
			FUKITYPE_15_OBJECT_EVENT = 15,
		}

		public enum KAIWA_FACE_TYPE
		{
			FACETYPE_3_Normal = 3,
			FACETYPE_4_Dokkiri = 4,
		}

		// Event modes handled by DoEvent.
		public enum EventID
		{
			EVENT_21_HOUPPU = 21,
			EVENT_22_RYUKOU_NO_BUSSITU = 22,
		}

		public class MapEventManager
		{
			// Row of SyusiList the money of an event is booked to.
			public enum EVENTID
			{
				MAP_6_EX = 6,
			}
		}

		public class Kentiku
		{
			// KentikuMode values.
			public enum KENTIKU
			{
				TYPE_2_BUILDING = 2,
			}
		}

		// Car ids (AddCar).
		public enum CarID
		{
			Car02_Cima = 2,
			Car03_Hikou = 3,
			Car04_Bike = 4,
			Car05_AirCar = 5,
			Car13_Horse = 13,
			Car14_Balloon = 14,
		}

		public enum ON_OFF
		{
			OFF_0 = 0,
			ON_1 = 1,
		}

		public enum PLAYER_GRAPHIC
		{
			GRAPHIC_56_PUMPKIN_SHOKUIN = 56,
			GRAPHIC_63_KAIROKUN = 63,
		}

		public enum PLAYER_COSTUME
		{
			COSTUME_18_BODY = 18,
			COSTUME_45_BODY = 45,
		}

		// Item ids (AddItem).
		public enum ItemID
		{
			I_07切り札 = 7,
		}
	}
}
