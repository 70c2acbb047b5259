// The Splash scene: the canvas with SplashHandler, the title whose clip shakes the camera and then loads Home,
// the loading text.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static class SplashScene
{
    public static void Build()
    {
        var canvas = Obj("SplashCanvas");
        Add<Canvas>(canvas);
        Add<CanvasScaler>(canvas);
        var handler = Add<SplashHandler>(canvas);
        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        // The earthquake filter starts disabled, so the camera stays still until the filter is
        // switched on.
        Add<CameraFilterPack_FX_EarthQuake>(camera).enabled = false;
        Add<Camera_Movement>(camera);
        handler.camera = camera;
        handler.splash_images_sprite = new[] { Sprite("splash0"), Sprite("splash1") };
        handler.splash_bg_image = Image("splash_bg_image", canvas);
        // The background shows the first of the two splash sprites, so the sprite array must be
        // set before this line.
        handler.splash_bg_image.sprite = handler.splash_images_sprite[0];
        handler.main_obj = canvas;
        handler.Bullet_sound = Add<AudioSource>(canvas);
        handler.bullet_clip = Clip("bullet");

        var title = Obj("Title", canvas, false);
        var script = Add<SplashTitleScript>(title);
        Text("TitleText", title, "ZOMBIE SHOOTER");
        var anim = Add<Animator>(title);
        // The title's Entry clip fires these events in time order: the shake starts at 0.5 s,
        // stops at 1.0 s, and the scene loads at 2.0 s.
        anim.AddEvent("Entry", 0.5f, script, "CameraShakeStart");
        anim.AddEvent("Entry", 1.0f, script, "CameraShakeStop");
        anim.AddEvent("Entry", 2.0f, script, "SceneLoad");
        handler.Title = title;

        handler.Loading = Obj("Loading", canvas, false);
        handler.rotat_obj = Image("rotat_obj", handler.Loading).gameObject;
        handler.Scenload_text = Text("Scenload_text", handler.Loading, "0%");

        // The ads object stands alone at the root; its script keeps it across scenes and destroys
        // any later copy.
        Add<GoogleMobileAdsDemoScript>(Obj("GoogleMobileAds"));
    }
}
