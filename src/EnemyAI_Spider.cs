/*
 * Inherits all of EnemyAI's targeting and attack behaviour, overriding nothing.
 */
using UnityEngine;

public class EnemyAI_Spider : EnemyAI {

}
