using System.Collections.Generic;

//缓存池类，存放EchoGameObject
public class EchoPoolList : List<EchoGameObject> {
}
