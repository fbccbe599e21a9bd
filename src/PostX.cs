/*
 * Coroutine helpers that produce a Texture2D and hand it to a callback. With no camera they wait
 * for the end of the frame and take a screenshot; otherwise they render the given camera into a
 * temporary RenderTexture and copy its pixels. The IEnumerator has to be run with StartCoroutine
 * or yielded from another coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 静的メソッドを提供するクラス
/// </summary>
public static class PostX
{
    /// <summary>
    /// 指定したカメラで撮影した画像のTexture2Dを取得します。
    /// カメラ指定しない場合はスクリーンショットを撮影します。
    /// </summary>
    /// <param name="target">カメラ</param>
    /// <param name="onCompleted">撮影完了時の処理</param>
    /// <returns></returns>
    public static IEnumerator Capture(Camera target, UnityAction<Texture2D> onCompleted)
    {
        // カメラの指定が無い場合はスクリーンショット
        if (target == null)
        {
            yield return CaptureAll(onCompleted);
            // Stops here so the camera path below does not also run after the screenshot.
            yield break;
        }

        // カメラで撮影
        yield return CaptureCamera(target, onCompleted);
    }

    /// <summary>
    /// スクリーンショットを撮影します。
    /// </summary>
    /// <param name="onCompleted">撮影完了時の処理</param>
    /// <returns></returns>
    static IEnumerator CaptureAll(UnityAction<Texture2D> onCompleted)
    {
        // Waiting for the end of the frame lets rendering finish, which CaptureScreenshotAsTexture
        // requires.
        yield return new WaitForEndOfFrame();

        // 撮影。
        var capture = ScreenCapture.CaptureScreenshotAsTexture();

        // 撮影終了。
        if (onCompleted != null)
        {
            onCompleted(capture);
        }
    }

    /// <summary>
    /// 指定したカメラで撮影します。
    /// </summary>
    /// <param name="target">カメラ</param>
    /// <param name="onCompleted">撮影完了時の処理</param>
    /// <returns></returns>
    static IEnumerator CaptureCamera(Camera target, UnityAction<Texture2D> onCompleted)
    {
        // 撮影設定。
        var renderTexture = new RenderTexture(target.pixelWidth, target.pixelHeight, 24);
        var oldRenderTexture = target.targetTexture;
        // The camera is redirected only for this one Render call, and its own target texture is
        // restored right after.
        target.targetTexture = renderTexture;
        target.Render();
        target.targetTexture = oldRenderTexture;

        // 撮影。
        var capture = new Texture2D(target.pixelWidth, target.pixelHeight, TextureFormat.RGB24, false);
        oldRenderTexture = RenderTexture.active;
        // ReadPixels copies from the active RenderTexture, so the temporary one is made active for
        // the read and the previous one is restored afterwards.
        RenderTexture.active = renderTexture;
        capture.ReadPixels(new Rect(0, 0, capture.width, capture.height), 0, 0);
        capture.Apply();
        RenderTexture.active = oldRenderTexture;
        Object.Destroy(renderTexture);

        // 撮影終了。
        if (onCompleted != null)
        {
            onCompleted(capture);
        }

        yield break;
    }
}
