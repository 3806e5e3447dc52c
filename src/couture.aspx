<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="couture.aspx.cs" Inherits="Partner.couture" %>
