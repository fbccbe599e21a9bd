/*
 * While the left mouse button is held, each frame moves this object to the cursor point 10 units
 * in front of the assigned camera and calls Play on the particle system fetched at Start.
 */
using UnityEngine;
/// <summary>
/// マウスのクリック中にパーティクル再生
/// </summary>
public class TapEffect : MonoBehaviour
{
  private ParticleSystem _particleSystem = default;

  [SerializeField]
  private Camera _camera = default;

  private void Start()
  {
    _particleSystem = GetComponent<ParticleSystem>();
  }

  private void Update()
  {
    // マウスのボタンを押している間実行。
    if (Input.GetMouseButton(0))
    {
      // マウスのスクリーン座標を取得
      Vector3 mousePosition = Input.mousePosition;
      // エフェクトが表示される位置を見やすくするためにEffectのz座標はカメラから10にしてます。
      mousePosition.z = 10;
      // EffectのTransform.Positionをワールド座標に変更。
      transform.position = _camera.ScreenToWorldPoint(mousePosition);
      // パーティクルシステムを実行。
      _particleSystem.Play();
    }
  }
}
