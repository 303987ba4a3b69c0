/*
 * Builds a LeaderArea from the font size and rc.dju(), links it to this leader, and sets its
 * z-order.
 */
using torbera;
using xslfo;
internal class Leader : Inline, IFoObject, IFlowable {
	public Area2 CreateLeader(float fontSize, RenderContext rc, int zorder) {
		LeaderArea leaderArea = new LeaderArea(fontSize, rc.dju());
		leaderArea._2(this);
		leaderArea.df.ar = zorder;
		return leaderArea;
	}
}
