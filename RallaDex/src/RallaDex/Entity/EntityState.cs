namespace RallaDex.Entity {
   /// <summary>
   /// UnChanged is 0, so a new or default-initialised EntityState reads as UnChanged.
   /// </summary>
   public enum EntityState {
       /// <summary>
       /// 未改变状态
       /// </summary>
       UnChanged,
       /// <summary>
       /// 新增状态
       /// </summary>
       Add,
       /// <summary>
       /// 修改状态
       /// </summary>
       Modify,
       /// <summary>
       /// 删除状态
       /// </summary>
       Deleted
   }}
