/*
 * Sets the Rigidbody2D's velocity to (vecx, vecy) * speed; the defaults give (1, 1).
 */
using UnityEngine;

public class GameObjectAddForce : MonoBehaviour
{
    private Rigidbody2D rigid;
    public void AddForce(float vecx = 1, float vecy = 1, float speed = 1)
    {
        rigid = gameObject.GetComponent<Rigidbody2D>();
        rigid.velocity = new Vector2(vecx, vecy) * speed;//添加瞬时力
    }
}
