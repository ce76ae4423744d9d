/*
 * Paged help menu. setPage wraps the requested page into range, shows only that page's content and
 * updates the label. The next and prev buttons step CurrentPage, whose setter calls setPage.
 */
using UnityEngine;

public class HelpControl : UIMenuControl {
	public UnityEngine.GameObject[] pageContents;
	public UILabel pageLabel;
	public string[] indexer;
	int curPage;
	public int CurrentPage {
		get { return curPage; }
		set { setPage(value); }
	}

	public GameObject helpAnchor;
	public Transform point_normal;
	public Transform point_waveStart;
	public Transform point_gameplay;

	public void setPage(string indexString) {
		// Finds the page by its name in indexer, whose entries match pageContents by position.
		setPage(DCObject.findIndex(indexer, indexString));
	}
	
	public void setPage(int pageNum) {
		// Wraps around: -1 goes to the last page and any index past the end goes to page 0, so
		// prev on the first page and next on the last page cycle.
		if(pageNum < 0) {
			curPage = pageContents.Length - 1;
		}
		else if(pageNum >= pageContents.Length) {
			curPage = 0;
		}
		else {
			curPage = pageNum;
		}
		
		DCObject.tabSelect(pageContents, curPage);
		// Shown counting from 1, so curPage 0 reads "Page 1".
		pageLabel.text = string.Format("Page {0}", curPage + 1);
	}
	
	public void buttonAct_next() {
		CurrentPage++;
	}
	
	public void buttonAct_prev() {
		CurrentPage--;
	}
	
	public void buttonAct_close() {
		outMenu();
	}
	
	public override void startup () {
		curPage = 0;
		setPage(curPage);
		base.startup ();
	}
	
	public override void quit () {
		base.quit ();
	}
}
