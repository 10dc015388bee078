/*
 * Holds an ordered list of Common1Tag items on CollectionBase and checks the FL-net link state
 * before every public change. Add, AddRange, Clear and RemoveAt check Global.m_FLnetDll.IsLinkIn
 * first and return MyNodeLinkIn without touching the list while the node is linked in. The indexer
 * setter and the array constructor report the same condition through FLnetException instead.
 * ResetCollection empties the list with no link check, and equality is tested element by element
 * in list order.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace DALMEZA.FLnetCtrl
//**************************************************************************************
    //* 1bit変化検出(ビット操作検出)タグのコレクション用クラス
    //**************************************************************************************
{
    [TypeConverter(typeof(Common1TagsConverter)), Serializable]
    public class Common1Tags : CollectionBase
    {
        //コンストラクタ
        public Common1Tags(){
        }

        //コンストラクタ
        public Common1Tags(Common1Tag[] oaInitialTags){
            // AddRange returns MyNodeLinkIn only when the node is linked in, and in that case none
            // of the initial tags were added.
            MethodReturnEnum nMethodReturn = AddRange(oaInitialTags);
            if(nMethodReturn == MethodReturnEnum.MyNodeLinkIn){
                new FLnetException(BaseErrorEnum.SetProperty1TagsFault, ErrorNumberEnum.LinkIn);
            }
        }

        //this (Publicメソッド)
        public Common1Tag this[int nIndex]{
            get{
                return (Common1Tag)List[nIndex];
            }

            set{
                // Unlike Add, which returns MyNodeLinkIn, this throws while linked in.
                if(Global.m_FLnetDll.IsLinkIn()){
                    new FLnetException(BaseErrorEnum.SetProperty1TagsFault, ErrorNumberEnum.LinkIn);
                }

                List[nIndex] = value;
            }
        }

        //Add (Publicメソッド)
        public MethodReturnEnum Add(Common1Tag oTagItem){
            // The check reads the DLL link state directly, not a tag's m_bCheckLink, so
            // SetCheckLink has no effect on collection changes.
            if(Global.m_FLnetDll.IsLinkIn()){
                return MethodReturnEnum.MyNodeLinkIn;
            }

            List.Add(oTagItem);
            return MethodReturnEnum.Normal;
        }

        //AddRange (Publicメソッド)
        public MethodReturnEnum AddRange(Common1Tag[] oaTagItems){
            if(Global.m_FLnetDll.IsLinkIn()){
                return MethodReturnEnum.MyNodeLinkIn;
            }

            // A null or empty array adds nothing and still returns Normal.
            if(oaTagItems != null && oaTagItems.Length > 0){
                // CollectionBase rejects null items with ArgumentNullException, so a null element
                // stops the loop with the earlier elements already added.
                foreach(Common1Tag oItem in oaTagItems){
                    List.Add(oItem);
                }
            }

            return MethodReturnEnum.Normal;
        }

        //Clear (Publicメソッド)
        public MethodReturnEnum Clear(){
            if(Global.m_FLnetDll.IsLinkIn()){
                return MethodReturnEnum.MyNodeLinkIn;
            }

            List.Clear();
            return MethodReturnEnum.Normal;
        }

        //Equals (Publicメソッド)
        public override bool Equals(object obj){
            if(obj == null ||  GetType() != obj.GetType()){
                return false;
            }

            Common1Tags oTags = (Common1Tags)obj;

            // Differing counts end the check early; otherwise tags are matched pairwise by index,
            // so the same tags in a different order are not equal.
            if(!Count.Equals(oTags.Count)){
                return false;
            }else{
                for(int i=0; i<Count; i++){
                    if(!this[i].Equals(oTags[i])){
                        return false;
                    }
                }
            }

            return true;
        }

        //GetHashCode (Publicメソッド)
        public override int GetHashCode(){
            return base.GetHashCode();
        }

        //RemoveAt (Publicメソッド)
        public MethodReturnEnum RemoveAt(int nIndex){
            if(Global.m_FLnetDll.IsLinkIn()){
                return MethodReturnEnum.MyNodeLinkIn;
            }

            // Any exception from List.RemoveAt, such as an index below 0 or not below Count, is
            // returned as InvalidParameter.
            try{
                List.RemoveAt(nIndex);
            }catch{
                return MethodReturnEnum.InvalidParameter;
            }

            return MethodReturnEnum.Normal;
        }

        //ResetCollection (Internalメソッド)
        internal void ResetCollection(){
            // Clears the list unconditionally, without the link check that Clear makes.
            List.Clear();
        }

        //ShouldSerializeCollection (Internalメソッド)
        internal bool ShouldSerializeCollection(){
            // An empty collection is left out of designer serialization.
            return Count > 0;
        }

        //ToString (Internalメソッド)
        internal string ToString(){
            return Count + "件";
        }
    }
}
