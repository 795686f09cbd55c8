using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds an endlessly scrolling, vertically tiled background. Start scales ObjectBackground to the
/// canvas width, adds three copies as children, stacks them, destroys the template and sorts the
/// pieces by height. Update moves the lowest piece to the top once the highest falls below
/// Camera.main.rect.yMax.
/// </summary>
public class Scroller : MonoBehaviour {

    public GameObject ObjectBackground;
    private List<Transform> _backgroundPart;
		
    [SerializeField]
    private Color _spriteColor;

    private ColorControl _cc;
    private float _difference;
    private int _countDuplicateObject = 3;
    private RectTransform _canvasScreen;

    void Start()
    {
        _canvasScreen = gameObject.transform.GetComponentInParent<RectTransform>();
        SpriteRenderer sr = ObjectBackground.GetComponent<SpriteRenderer>();
        ObjectBackground.transform.localPosition = new Vector3(Camera.main.rect.x, Camera.main.rect.y, transform.position.z);
        // Uniform scale that makes the sprite's width equal the canvas width.
        float size = _canvasScreen.rect.width / sr.sprite.bounds.size.x;
        ObjectBackground.transform.localScale = new Vector3(size, size, size);
        for (int i = 0; i < _countDuplicateObject; i++)
        {

            GameObject o = Instantiate(ObjectBackground, new Vector3(ObjectBackground.transform.position.x, i * sr.sprite.bounds.size.y * size - i, transform.position.z), Quaternion.identity);
            o.transform.SetParent(gameObject.transform);
        }
        _backgroundPart = new List<Transform>();
        // Starts at child 1, so child 0 is left out. Each piece sits (i − 1) × size × 100 − (i −
        // 1) up; for example, size 2 gives 0, 199 and 398.
        for (int i = 1; i < transform.childCount; i++)
        {
            transform.GetChild(i).localScale = ObjectBackground.transform.localScale;
            transform.GetChild(i).localPosition = new Vector3(-0.6f, (i - 1) * size * 100 - (i-1), transform.position.z);
            _backgroundPart.Add(transform.GetChild(i));
        }
        Destroy(ObjectBackground);
        _backgroundPart = _backgroundPart.OrderBy(t => t.position.y).ToList();
        // Needs at least two pieces. Update reuses this spacing to place a recycled piece above
        // the highest one.
        _difference = _backgroundPart.ElementAt(1).position.y - _backgroundPart.ElementAt(0).position.y;
        addColorControl();
    }

    // Update is called once per frame
    void Update()
    {
        Transform firstScroller = _backgroundPart.FirstOrDefault();
        Vector3 lastScroller = _backgroundPart.LastOrDefault().position;
        if (lastScroller.y < Camera.main.rect.yMax)
        {
            firstScroller.position = new Vector3(firstScroller.position.x, _backgroundPart.LastOrDefault().position.y + _difference, transform.position.z);
            // Moving the piece to the end keeps the list ordered from lowest to highest.
            _backgroundPart.Remove(firstScroller);
            _backgroundPart.Add(firstScroller);
        }

    }

    private void addColorControl()
    {
        _cc = gameObject.AddComponent<ColorControl>();
        _cc.ApplyColor(_spriteColor);
    }
}
