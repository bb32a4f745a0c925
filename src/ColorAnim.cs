/*
 * UITweener that fades a tk2d sprite's color. Each update blends BaseColor into TargetColor by the
 * tween factor, and Begin starts a tween from the sprite's current color.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dBaseSprite))]

public class ColorAnim : UITweener {
	
	public Color BaseColor;
	public Color TargetColor;
	
	tk2dBaseSprite _sprite;
	
	tk2dBaseSprite Sprite {
		get
		{
			if(_sprite == null)
			{
				_sprite = GetComponent<tk2dBaseSprite>();
			}
			return _sprite;
		}	
	}
	
	Color _color {
		get
		{
			return Sprite.color;
		}
		set
		{
			Sprite.color = value;	
		}
	}
	
	protected override void OnUpdate (float factor, bool isFinished)
	{
		// A factor of 0.5 gives the color halfway between the two.
		_color = Color.Lerp(BaseColor, TargetColor, factor);
	}
	
	static public ColorAnim Begin(GameObject go, float duration, Color color)
	{

		ColorAnim _tweener = UITweener.Begin<ColorAnim>(go, duration);
		_tweener.BaseColor = _tweener._color;
		_tweener.TargetColor = color;
		
		return _tweener;
	}
	
}
