namespace form
{
	using game;

	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// The step of the frame between the events whose terms hold and the delayed events. The
		/// events' scripts run in AppData (ExecEvent; a talk form runs the rest when it closes, a
		/// wait puts it among the delayed events), so the game form has no script of its own
		/// left to step here.
		/// </summary>
		void Script()
		{
		}

		/// <summary>
		/// Build mode's move: src takes the place of dest (the same number of cells) and dest,
		/// an empty cell or another fixture, that of src. The people at either leave them, and
		/// the walks of the floors are made again.
		/// </summary>
		void ChangeMapChip(MapChip src, MapChip dest)
		{
			src.EscapeHuman();
			dest.EscapeHuman();
			Map map = src.map_;
			int xi = src.xi_, yi = src.yi_, layout = src.layout_, w = src.cellWidth_, h = src.cellHeight_, place = src.placeType_;
			PutMapChip(src, dest.map_, dest.xi_, dest.yi_, dest.layout_, dest.cellWidth_, dest.cellHeight_, dest.placeType_);
			PutMapChip(dest, map, xi, yi, layout, w, h, place);
			map.RemakeRoute();
			if (src.map_ != map) src.map_.RemakeRoute();
		}

		// Puts chip on the cells w x h from (xi, yi) of map: the top left cell is the chip, the
		// others point to it.
		void PutMapChip(MapChip chip, Map map, int xi, int yi, int layout, int w, int h, int place)
		{
			chip.map_ = map;
			chip.xi_ = xi;
			chip.yi_ = yi;
			chip.layout_ = layout;
			chip.cellWidth_ = w;
			chip.cellHeight_ = h;
			chip.placeType_ = place;
			for (int y = yi; y < yi + h; y++) {
				for (int x = xi; x < xi + w; x++) {
					if (x == xi && y == yi) {
						map.chips_[y][x] = chip;
					} else {
						map.chips_[y][x].parent_ = chip;
						map.chips_[y][x].model_ = chip.model_;
					}
				}
			}
		}
	}
}
