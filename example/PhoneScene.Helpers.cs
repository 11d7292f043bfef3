using UnityEngine;
using UnityEngine.UI;

// The small scene helpers placed where their fields say. TextCenter, ResizeCollider and ScrollBug sit on the song
// list (PhoneScene.Music.cs), RemoveSpaceInput on the password input, ElipticalRain on the Loop Effects rain.
public static partial class PhoneScene
{
    static void Helpers()
    {
        // The desktop icons' grid: CollumSpace spreads the columns over the width when the icons first show.
        ((RectTransform)icones.transform).sizeDelta = new Vector2(1000, 1600);
        GridLayoutGroup grid = icones.AddComponent<GridLayoutGroup>();
        grid.cellSize = new Vector2(200, 200);
        grid.spacing = new Vector2(20, 40);
        icones.AddComponent<CollumSpace>();

        // Pinch to zoom the picture in the viewer (its scroll stops while two fingers are down).
        GameObject zoom = Builder.Obj("Visualizer Scroll", fi.visualizer);
        PinchZoom pinch = zoom.AddComponent<PinchZoom>();
        // The ScrollRect sits on the same object as PinchZoom, which holds it in SR.
        pinch.SR = zoom.AddComponent<ScrollRect>();
        pinch.image = visualizador.imagem.gameObject;
        pinch.text = Builder.Text("Zoom", zoom);

        camera.AddComponent<Monotouch>();
        Builder.Obj("FPS", overlays).AddComponent<FPS>();
    }
}
