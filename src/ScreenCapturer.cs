/*
 * Captures a rendered frame into a new Texture2D and passes it to a callback, as a coroutine the
 * caller must run with StartCoroutine. Capture picks full-screen capture when the camera is null,
 * otherwise renders only that camera into an offscreen RenderTexture. The screen path waits for
 * the end of the frame before grabbing pixels, while the camera path finishes within the same
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

#region 1枚画像

/// <summary>
/// スクリーンキャプチャ
/// </summary>
public static class ScreenCapturer
{
    public static IEnumerator Capture(Camera target , UnityAction<Texture2D> onCompleted)
    {
        if (target == null)
        {
            // A null camera means the whole screen, UI included, rather than one camera's view.
            yield return CaptureAll(onCompleted);
        }
        else
        {
            yield return CaptureCamera(target, onCompleted);
        }
    }

    /// <summary>
    /// 画面全体をでキャプチャ
    /// </summary>
    private static IEnumerator CaptureAll(UnityAction<Texture2D> onCompleted)
    {
        // レンダリング完了まで待つ
        yield return new WaitForEndOfFrame();

        // スクリーンショットを取得
        var texture = ScreenCapture.CaptureScreenshotAsTexture();

        onCompleted?.Invoke(texture);
    }

    /// <summary>
    /// カメラでキャプチャ
    /// </summary>
    private static IEnumerator CaptureCamera(Camera target, UnityAction<Texture2D> onCompleted)
    {
        // 指定カメラの描きこみ先をRenderTextureに設定
        var renderTexture = new RenderTexture(target.pixelWidth, target.pixelHeight, 24);
        // The camera's current target is saved so it can be restored right after the single Render
        // call.
        var currentTexture = target.targetTexture;
        target.targetTexture = renderTexture;

        // 撮影指定しているカメラのみ、レンダリングを実行
        target.Render();

        // 描きこみ先を戻す
        target.targetTexture = currentTexture;

        // テクスチャ生成＆RenderTextureからテクスチャへ、ピクセルデータの複製処理
        var texture = new Texture2D(target.pixelWidth, target.pixelHeight, TextureFormat.RGB24, false);
        // ReadPixels copies from whatever RenderTexture is active, so the offscreen one is made
        // active and the previous one is put back afterwards.
        currentTexture = RenderTexture.active;
        RenderTexture.active = renderTexture;
        texture.ReadPixels(new Rect(0f, 0f, texture.width, texture.height), 0, 0);
        texture.Apply();
        RenderTexture.active = currentTexture;
        // Only the temporary RenderTexture is destroyed; the returned Texture2D belongs to the
        // callback.
        Object.Destroy(renderTexture);

        onCompleted?.Invoke(texture);
        yield break;
    }
}

#endregion
