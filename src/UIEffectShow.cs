/*
 * Sets the render queue on the material of every child Renderer so that effects draw relative to a
 * UI widget. With isRefreshTarget, each renderer gets the widget's draw-call queue plus addIndex,
 * on enable and again every frame. Otherwise OnEnable sets the fixed renderDeath queue once.
 */
using UnityEngine;

public class UIEffectShow : MonoBehaviour {

	public UIWidget target;
    [SerializeField]
	private int targetRender;
    public bool isRefreshTarget;
    public bool isRefreshRenderDeath;
    bool isRresh;
    public int renderDeath = 3100;
    public int addIndex = 1;
    Renderer[] _rends;
    /// <summary>
    /// Collected on first use, inactive children included, and never refreshed, so renderers added
    /// later are not affected.
    /// </summary>
    private Renderer[] rends
    {
        get
        {
            if (_rends == null)
            {
                _rends = transform.GetComponentsInChildren<Renderer>(true);
            }
            return this._rends;
        }    
    }

	// Use this for initialization
	void Start () {
	}

    private void OnEnable()
    {
        if (isRefreshTarget)
        {
            if (target != null && target.drawCall!=null)
            {
                // Without a draw call, the last stored targetRender is kept; e.g. 3000 from the
                // inspector with addIndex 1 gives queue 3001.
                targetRender = target.drawCall.renderQueue;
            }
             if(rends != null)
            {
                for(int i=0;i<rends.Length;i++)
                {
                    // Reading .material gives each renderer its own material instance, so the
                    // shared material asset keeps its queue.
                    if (rends[i].material != null)
                    {
                        if (rends[i].material.renderQueue != targetRender + addIndex)
                        {
                            rends[i].material.renderQueue = targetRender + addIndex;
                        }
                    }
                }
            }
        }
        else 
        {
            Resfresh();
        }
    }

    void Resfresh() {
        if (rends != null)
        {
            for (int i = 0; i < rends.Length; i++)
            {
                if (rends[i].material != null)
                {
                    rends[i].material.renderQueue = renderDeath;
                }
            }
        }
    }

    void Update()
    {
        if (isRefreshTarget)
        {
            if (target != null && target.drawCall != null)
            {
                targetRender = target.drawCall.renderQueue;
            }
            if(rends != null)
            {
                for (int i = 0; i < rends.Length; i++)
                {
                    if (rends[i].material != null)
                    {
                        if (rends[i].material.renderQueue != targetRender + addIndex)
                        {
                            rends[i].material.renderQueue = targetRender + addIndex;
                        }
                    }
                }
                isRresh = true;
            }
            
        }
    }
}
