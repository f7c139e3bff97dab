// Scripts that fit the camera, sprites and texts to the screen (640 x 960 in the stand-in).
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds objects with one layout script, sets the script's fields, then calls Wake so
/// the scripts wake. Some tests also call Run before asserting. Positions and scales are compared
/// to three decimals.
/// </summary>
public class LayoutTests : SceneTest
{
	// How much wider the screen is than the 9:16 design.
	private const float Extra = 640f / 960 - 9f / 16;

	[Fact]
	public void KameraScaleMapsOnePixelToOneScreenPixel()
	{
		Camera cam = Add<Camera>("Main Camera");
		cam.gameObject.AddComponent<KameraScale>();
		Wake();
		Run(0.1f);
		Assert.Equal(4.8f, cam.orthographicSize, 3);
	}

	[Fact]
	public void SpritePositionPutsSpriteInTheTopLeftCorner()
	{
		Camera cam = Add<Camera>("Main Camera");
		cam.transform.position = new Vector3(1, 2, -10);
		SpriteRenderer rend = Add<SpriteRenderer>("nappi");
		rend.sprite = new Sprite();
		SpritePosition place = rend.gameObject.AddComponent<SpritePosition>();
		// Fields are set before Wake so they are in place when the script wakes.
		place.ruudunpaikka = ruudunpaikat.topLeft;
		place.xMuutos = 0.25f;
		Wake();
		// The view is 5 * 640 / 960 wide each side and 5 high; the 1-unit sprite lies inside.
		Vector3 p = rend.transform.position;
		// Traced: x = 1 - 3.333 + 0.5 + 0.25 ≈ -1.583, y = 2 + 5 - 0.5 = 6.5, and z is one unit in
		// front of the camera's -10.
		Assert.Equal(1 - 5 * 640f / 960 + 0.5f + 0.25f, p.x, 3);
		Assert.Equal(2 + 5 - 0.5f, p.y, 3);
		Assert.Equal(-9, p.z, 3);
	}

	[Fact]
	public void TextPositionShiftsTextRightOnAWiderScreen()
	{
		Transform t = new GameObject("otsikko").transform;
		t.position = new Vector3(1, 3, 0);
		t.gameObject.AddComponent<TextPosition>();
		Wake();
		// 1 + 0.1042 * 6.4 ≈ 1.667, while y stays at 3.
		Assert.Equal(1 + Extra * 6.4f, t.position.x, 3);
		Assert.Equal(3, t.position.y, 3);
	}

	[Fact]
	public void SpriteScaleWidensSpriteOnceOnAWiderScreen()
	{
		Transform t = new GameObject("tausta").transform;
		t.localScale = new Vector3(2, 1, 1);
		SpriteScale scale = t.gameObject.AddComponent<SpriteScale>();
		scale.kaytettyWidth = 9;
		scale.kaytettyHeight = 16;
		Wake();
		Run(0.5f);
		// After half a second x should be 2 + 0.667 ≈ 2.667, so a widening repeated on later
		// frames would fail this.
		Assert.Equal(2 + Extra * 6.4f, t.localScale.x, 3);
	}

	[Fact]
	public void MuutaTekstiLayerSetsTheTextsSortingOrder()
	{
		TextMesh text = Add<TextMesh>("otsikko");
		text.gameObject.AddComponent<MuutaTekstiLayer>().uusiLayer = 5;
		Wake();
		Assert.Equal(5, text.renderer.sortingOrder);
	}
}
