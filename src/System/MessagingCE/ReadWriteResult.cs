namespace System.MessagingCE
{
    /// <summary>
    /// <para>
    ///     The result of a Read or Write operation 
    ///     on the Messenger.<br/>
    ///  </para>
    ///  <para>
    ///     読み取りまたは書き込み操作の結果 
    ///     メッセンジャー上で。 
    ///  </para>
    /// </summary>
    public enum ReadWriteResult
    {
        /// <summary>
        /// <para>
        ///     The operation completed successfully.<br/>
        /// </para>
        /// <para>
        ///     成功の操作が完了しました。 
        /// </para>
        /// </summary>
        OK,
        /// <summary>
        /// <para>
        ///     The time specified for an operation 
        ///     has expired before the operation completed.<br/>
        /// </para>
        /// <para>
        ///     操作が完了する前に、操作の指定した時間 
        ///     期限切れています。 
        /// </para>
        /// </summary>
        Timeout,
        /// <summary>
        /// <para>
        ///     The mailbox became disconnected from the other device.<br/>
        /// </para>
        /// <para>
        ///     メールボックスは、他のデバイスから切断されました。 
        /// </para>
        /// </summary>
        Disconnected,
        /// <summary>
        /// <para>
        ///     The buffer is not large enough to contain 
        ///     the message. A call must be made where the buffer is at 
        ///     least the size of the message.<br/>
        /// </para>
        /// <para>
        ///     バッファは、含めることが十分に大きくありません 
        ///     メッセージ。電話をかける必要がある場所のバッファは次のとおりです。 
        ///     少なくともメッセージのサイズ。 
        /// </para>
        /// </summary>
        BufferFail,
        /// <summary>
        /// <para>
        ///     Not enough memory is available to create the message.<br/>
        /// </para>
        /// <para>
        ///     十分なメモリがメッセージを作成できません。 
        /// </para>
        /// </summary>
        OutOfMemory,
        /// <summary>
        /// <para>
        ///     The object has already been cleaned up and is no longer valid.<br/>
        /// </para>
        /// <para>
        ///     無効なハンドル。氏、オブジェクトは、すでに洗浄や有効ではありません。 
        /// </para>
        /// </summary>
        InvalidHandle
    };
}
