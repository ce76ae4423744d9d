using System.Collections.Generic;

/// <summary>
/// Stack of layers, each a list of the DCObjectTypes shown together. The base layer is always
/// there; popped menus get a layer of their own on top of it.
/// </summary>
public class DCLayer {
	List<List<DCObjectType>>	layers = new List<List<DCObjectType>>();

	public DCLayer() {
		newLayer();
	}

	List<DCObjectType> topLayer {
		get { return layers[layers.Count - 1]; }
	}

	public int	layerSize {
		get { return layers.Count; }
	}

	public void	newLayer() {
		layers.Add(new List<DCObjectType>());
	}

	public void	addObjectType(DCObjectType type) {
		if(topLayer.Contains(type) == false)	topLayer.Add(type);
	}

	public void	removeObjectType(DCObjectType type) {
		topLayer.Remove(type);
	}

	public bool	isExistInTopLayer(DCObjectType type) {
		return topLayer.Contains(type);
	}

	//! 맨 위 레이어의 객체들을 종료한다. (레이어는 남음)
	public void	quitTopLayer() {
		foreach(DCObjectType type in new List<DCObjectType>(topLayer)) {
			DCObjectProvider.Instance.quitObject(type);
		}
	}

	public void	startTopLayer() {
		foreach(DCObjectType type in new List<DCObjectType>(topLayer)) {
			DCObjectProvider.Instance.startupObject(type);
		}
	}

	//! 맨 위 레이어를 없앤다. 기본 레이어는 비우기만 한다.
	public void	removeTopLayer() {
		if(layers.Count > 1) {
			layers.RemoveAt(layers.Count - 1);
		}
		else {
			topLayer.Clear();
		}
	}

	//! 모든 레이어의 객체들을 종료한다.
	public void	quitAllContents() {
		foreach(List<DCObjectType> layer in layers) {
			foreach(DCObjectType type in new List<DCObjectType>(layer)) {
				DCObjectProvider.Instance.quitObject(type);
			}
		}
	}

	//! 기본 레이어 하나만 빈 채로 남긴다.
	public void	removeAllContents() {
		layers.Clear();
		newLayer();
	}
}
